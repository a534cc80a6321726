/*
 * Reads JSON data from embedded resources and checks an RSA-signed licence file; OffsetHost passes
 * the LicenseManager's answer on as its own Licensed value.
 */
namespace Nortalix.Pricing;

using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;

public static class SealedData
{
    public static Stream Open(string name) => typeof(SealedData).Assembly.GetManifestResourceStream(name);
}

public class PricingData : Dictionary<string, object>
{
    /// <summary>
    /// Throws if the key is absent or the deserialized value is not an int.
    /// </summary>
    public int GuideYear => (int)this["GuideYear"];

    public static PricingData Load(Stream stream) =>
        new JavaScriptSerializer().Deserialize<PricingData>(new StreamReader(stream).ReadToEnd());
}

public class StaticPages : Dictionary<string, string>
{
    public static StaticPages Load(Stream stream) =>
        new JavaScriptSerializer().Deserialize<StaticPages>(new StreamReader(stream).ReadToEnd());
}

public class LicenseManager(string folder, string product, int year, string publicKey, object options)
{
    public bool Licensed
    {
        get
        {
            var rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(publicKey);
            var file = $"{folder}/{product}.lic";
            // The file must hold a SHA-256 RSA signature over the UTF-8 text of product, a space
            // and year, so product P with year 7 signs "P 7"; a missing file gives false.
            return File.Exists(file) && rsa.VerifyData(Encoding.UTF8.GetBytes($"{product} {year}"), "SHA256", File.ReadAllBytes(file));
        }
    }
}

public class OffsetHost(PricingData pricing, LicenseManager licences, StaticPages pages) : Guide.Windows.IGuideHost
{
    public bool Licensed => licences.Licensed;
}
