/*
 * Converts audio between FLAC and WAV by writing byte arrays to uniquely named temporary files in
 * BLShared.TempWavFolder and reading the result back. Decompress decodes in-process with
 * Flac2Wav.Converter and logs how long it took. Compress runs the external flac command-line
 * program. Both methods delete their temporary files in finally blocks, so the files are removed
 * even when conversion fails. IsFlacPossible checks a sample rate against a slice of Flake's rate
 * table.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using CUETools.Codecs;
using CUETools.Codecs.FLAKE;

namespace RentaZo.Base_Classes
{
    public class FLAC
    {
        public static byte[] Decompress(byte[] filedata)
        {
            // Start is taken before any file work, so the logged time covers writing, decoding and
            // reading back.
            DateTime Start = DateTime.Now;

            byte[] returndata = null;

            // Declared outside the try so the finally block can delete whichever files were named.
            string filename = String.Empty;
            string filenameout = String.Empty;

            System.IO.FileStream filestream;
            System.IO.FileStream filestreamtemp;

            try 
            {
                //RAW
                filename = System.IO.Path.Combine(BLShared.TempWavFolder, Guid.NewGuid().ToString() + ".flac");
                // FileMode.Create overwrites any existing file with this name, and the Guid makes
                // such a clash unlikely.
                filestream = new System.IO.FileStream(filename, FileMode.Create, FileAccess.ReadWrite);
                filestream.Write(filedata, 0, filedata.Length);
                filestream.Flush();
                filestream.Close();
                filestream.Dispose();

                //WAV
                filenameout = System.IO.Path.Combine(BLShared.TempWavFolder, Guid.NewGuid().ToString() + ".wav");

                // The decoder reads the FLAC file written above and creates the WAV file at
                // filenameout, which is then read back whole.
                Flac2Wav.Converter.Decode(filename, filenameout);   //Convert FLAC to WAV

                filestreamtemp = new System.IO.FileStream(filenameout, FileMode.Open, FileAccess.Read);
                // The buffer is sized to the WAV file's full length, header included, so the
                // caller gets a complete WAV file.
                returndata = new byte[filestreamtemp.Length];
                filestreamtemp.Read(returndata, 0, (int)filestreamtemp.Length);
                filestreamtemp.Close();
                filestreamtemp.Dispose();

            }
            catch(Exception ex)
            { 
               throw ex;
            }
            finally
            {
                // Runs on success and on failure, so neither temporary file outlives the call.
                System.IO.File.Delete(filename);
                System.IO.File.Delete(filenameout);
            }

            DateTime End = DateTime.Now;

            // TimeSpan.Seconds is only the seconds part (0 to 59), so a run of 1.8 seconds logs
            // "1".
            string Total = End.Subtract(Start).Seconds.ToString();

            Log.Instance.LogMsg("Decompression took " + Total + " seconds.", Log.Level.Verbose);

            return returndata;
        }

        /// <summary>
        /// Encodes a complete WAV file (header included) as FLAC with the flac command-line
        /// encoder, the counterpart of Decompress, which gives the WAV file back.
        /// </summary>
        public static byte[] Compress(byte[] filedata)
        {
            byte[] returndata = null;

            // The encoder is another program: it gets the names with this system's separator.
            string filename = System.IO.Path.Combine(BLShared.TempWavFolder, Guid.NewGuid().ToString() + ".wav").Replace('\\', Path.DirectorySeparatorChar);
            string filenameout = System.IO.Path.Combine(BLShared.TempWavFolder, Guid.NewGuid().ToString() + ".flac").Replace('\\', Path.DirectorySeparatorChar);

            try
            {
                File.WriteAllBytes(filename, filedata);

                // -f lets flac overwrite an existing output file, -s keeps it silent and -o names
                // the output. Both paths are quoted so that spaces in them survive.
                System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("flac", "-f -s -o \"" + filenameout + "\" \"" + filename + "\"");
                start.UseShellExecute = false;
                start.CreateNoWindow = true;
                // Standard error is captured so flac's own message can be placed in the exception
                // text.
                start.RedirectStandardError = true;
                using (System.Diagnostics.Process encoder = System.Diagnostics.Process.Start(start))
                {
                    // The error stream is read to its end before WaitForExit; if the order were
                    // reversed, flac could block on a full pipe and never exit.
                    string error = encoder.StandardError.ReadToEnd();
                    encoder.WaitForExit();
                    // Success needs both a zero exit code and an output file on disk; otherwise
                    // the trimmed error text is thrown.
                    if (encoder.ExitCode != 0 || !File.Exists(filenameout))
                        throw new Exception("flac could not encode " + filename + ": " + error.Trim());
                }

                // Runs before the finally block deletes the output file.
                returndata = File.ReadAllBytes(filenameout);
            }
            finally
            {
                File.Delete(filename);
                File.Delete(filenameout);
            }

            return returndata;
        }

        /// <summary>
        /// Returns false for a null rate. Otherwise it returns true only when the rate equals one
        /// of the eight entries at indexes 4 through 11 of Flake.flac_samplerates, so rates outside
        /// that slice count as not possible.
        /// </summary>
        public static bool IsFlacPossible(int? samplerate)
        {
            bool returnvalue = false;

            if (samplerate.HasValue)
                for (int i = 4; i < 12; i++)
                    if (samplerate.Value == Flake.flac_samplerates[i])
                    {
                        returnvalue = true;
                        break;
                    }

            return returnvalue;
        }
    }
}
