// Stands in for Flac2Wav.Converter, the FLAC-to-WAV converter FLAC.Decompress calls. Decode runs
// the flac command-line tool (Debian package flac; flac.exe on the PATH elsewhere):
// flac -d -f -s -o <wav> <flac>.
using System;
using System.Diagnostics;
using System.IO;

namespace Flac2Wav
{
    public static class Converter
    {
        /// <summary>
        /// Decodes the FLAC file flacIn into the WAV file wavOut (overwritten if there); throws
        /// with flac's message when it fails.
        /// </summary>
        public static void Decode(string flacIn, string wavOut)
        {
            ProcessStartInfo start = new ProcessStartInfo();
            start.FileName = "flac";
            start.Arguments = "-d -f -s -o " + Quote(wavOut) + " " + Quote(flacIn);
            start.UseShellExecute = false;
            start.CreateNoWindow = true;
            start.RedirectStandardError = true;
            using (Process flac = Process.Start(start))
            {
                string error = flac.StandardError.ReadToEnd();
                flac.WaitForExit();
                if (flac.ExitCode != 0 || !File.Exists(wavOut))
                    throw new Exception("flac could not decode " + flacIn + ": " + error.Trim());
            }
        }

        /// <summary>
        /// The name as flac takes it: quoted, with this system's directory separator.
        /// </summary>
        private static string Quote(string path)
        {
            return "\"" + path.Replace('\\', Path.DirectorySeparatorChar).Replace("\"", "\\\"") + "\"";
        }
    }
}
