/*
 * Shows a Windows Forms window only after a licence check: Run asks the guide's host factory
 * whether the user is licensed before opening the form.
 */
namespace Nortalix.Guide.Windows;

using System.Windows.Forms;

public class Guide
{
    public string Name, ShortName, DataFolder, HostName;
    public Func<string, string, IGuideHost> CreateHost;
}

public interface IGuideHost
{
    bool Licensed { get; }
}

public static class GuideProgram
{
    private const string PublicKey = "<RSAKeyValue><Modulus>ua7AHyJhhpHmtXf3FeJU4WSdYEigep0olgx0PDIkH4Xwzk6wniOycxkTE41WNkRKsHoFFHSrtn3tIGIFaoC6/Q==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

    public static int Run(string[] args, Guide guide)
    {
        var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), guide.DataFolder);
        // CreateHost gets the per-user folder first and the XML public key second; if Licensed is
        // false, Run returns exit code 1 without opening a window.
        if (!guide.CreateHost(folder, PublicKey).Licensed)
        {
            Console.Error.WriteLine($"No {guide.ShortName} licence in {folder}");
            return 1;
        }

        Application.Run(new Form { Text = guide.Name });
        return 0;
    }
}
