// Stands in for the text-to-speech engine (the "tts" resource): says the text given as the only
// argument with espeak-ng's French voice into tts.wav in the working directory; exit 0 on success.
using System;
using System.Diagnostics;
using System.IO;

class Tts
{
    static int Main(string[] args)
    {
        if (args.Length < 1 || args[0].Trim().Length == 0)
            return 1;
        string wav = Path.Combine(Environment.CurrentDirectory, "tts.wav");
        File.Delete(wav);
        // The text goes through stdin, so no quoting and no text read as an option.
        ProcessStartInfo si = new ProcessStartInfo("espeak-ng", "-v fr --stdin -w \"" + wav + "\"");
        si.UseShellExecute = false;
        si.RedirectStandardInput = true;
        try
        {
            using (Process p = Process.Start(si))
            {
                p.StandardInput.Write(args[0]);
                p.StandardInput.Close();
                p.WaitForExit();
                return p.ExitCode == 0 && File.Exists(wav) ? 0 : 1;
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
            return 1;
        }
    }
}
