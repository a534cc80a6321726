namespace Nortalix.Offset.Windows;

using Nortalix.Guide.Windows;
using Nortalix.Pricing;

// The entry point. All of the real work lives in GuideProgram.Run; this file
// supplies the guide's identity and the one thing that differs per guide:
// which host to build.
internal static class Program
{
    /// <summary>
    /// Windows Forms and WebView2 need the UI thread in a single-threaded apartment.
    /// </summary>
    [STAThread]
    private static int Main(string[] args)
    {
        var guide = new Nortalix.Guide.Windows.Guide
        {
            Name = "Nortalix Pricing for Offset",
            ShortName = "Offset",
            DataFolder = "OffsetPricing",
            HostName = "offset.nortalix.example",
            CreateHost = (licenseFolder, publicKey) =>
            {
                PricingData pricing;
                using (var stream = SealedData.Open("offset-tables.json"))
                    pricing = PricingData.Load(stream);

                StaticPages pages;
                using (var stream = SealedData.Open("offset-pages.json"))
                    pages = StaticPages.Load(stream);

                // The licence is checked for the year the price tables carry, so the tables must
                // be loaded before the manager is built.
                var licences = new LicenseManager(
                    licenseFolder, "offset", pricing.GuideYear, publicKey, null);
                return new OffsetHost(pricing, licences, pages);
            },
        };

        // Run's result becomes the process exit code.
        return GuideProgram.Run(args, guide);
    }
}
