/*
 * Holds one PCM wave recording in up to three forms: raw sample bytes without a header, FLAC
 * bytes, or an in-memory stream of the full file with a 44-byte header. The stream and file
 * constructors read the sample rate and bit depth from the header and keep either FLAC or raw
 * data. The byte-array constructor takes the data and builds the stream straight away; otherwise
 * the WaveFileStream getter builds it on first use. Compress later swaps raw data for FLAC, and
 * IsValid checks the header and then reads every sample. TemperatureMeasurement adds an optional
 * emissivity to the MeasurementBase text output.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Transactions;

namespace RentaZo.Measurement
{
    public class WaveFile
    {

        //Inner Class Variables

        private string _WaveFileName;
        /// <summary>
        /// Sample bytes only, without the 44-byte header; the header is rebuilt from SampleRate and
        /// BitsPerSample when the stream is needed.
        /// </summary>
        private byte[] _WaveFileData;
        /// <summary>
        /// Compressed from the whole file, header included, so decompressing it gives a complete
        /// stream with no header to add.
        /// </summary>
        private byte[] flacData;
        private Stream _WaveFileStream = null;

        private int? _WaveFileID = null;
        private int? _MeasurementID = null;
        private int? _CategoryID = null;
        private int? _SampleRate = null;
        private int? _NumberOfSamples = null;
        private int? _BitsPerSample = null;


        //Constructors

        public WaveFile()
        { }

        public WaveFile(Stream WaveFileStream, string WaveFileName, int CategoryID)
        {
            _WaveFileName = WaveFileName;
            _CategoryID = CategoryID;

            // FillWaveFileParameters closes the given stream when done, so the caller cannot use
            // it afterwards.
            FillWaveFileParameters(WaveFileStream);

        }

        public WaveFile(string FilePath, int CategoryID)
        {
            _WaveFileName = Path.GetFileName(FilePath);
            _CategoryID = CategoryID;

            // Closed at the end of FillWaveFileParameters, not here.
            FileStream fs = new FileStream(FilePath, FileMode.Open,
                FileAccess.Read);

            FillWaveFileParameters(fs);
        }

        /// <summary>
        /// IsCompressed picks which field gets Data. The stream is built here, so FLAC input must
        /// hold a whole file with its header and raw input only the samples.
        /// </summary>
        public WaveFile(byte[] Data, int bitsPerSample, int sampleRate, int CategoryID, bool IsCompressed)
        {
            _CategoryID = CategoryID;

            BitsPerSample = bitsPerSample;
            SampleRate = sampleRate;

            if (IsCompressed)
                flacData = Data;
            else
                _WaveFileData = Data;

            ConstructWaveFileStream();
        }
        /// <summary>
        /// Runs only when raw data exists, the stream has already been built (the field is tested,
        /// not the lazy property), a sample rate is set, the depth is 16 bits and FLAC allows the
        /// rate. It compresses the whole stream, header included, and drops the raw data, so later
        /// rebuilds take the FLAC branch. On any exception flacData is cleared and the error is
        /// logged.
        /// </summary>
        public void Compress()
        {
            try
            {
                if (_WaveFileData != null && _WaveFileStream != null && _SampleRate.HasValue)
                {
                    if (BitsPerSample == 16 && BitsPerSample.HasValue &&
                        Base_Classes.FLAC.IsFlacPossible(_SampleRate))
                    {
                        var data = new Byte[WaveFileStream.Length];
                        WaveFileStream.Position = 0;
                        WaveFileStream.Read(data, 0, (int) WaveFileStream.Length);

                        flacData = Base_Classes.FLAC.Compress(data);

                        _WaveFileData = null;
                        data = null;
                        // Rewinds so the next reader starts at the header.
                        WaveFileStream.Position = 0;
                    }
                }
            }
            catch (Exception caught)
            {
                flacData = null;
                Log.Instance.LogMsg(caught.Message,
                    Log.Level.Error);
            }
        }

        //Public Properites

        public int? WaveFileID
        {
            set { _WaveFileID = value; }
            get { return _WaveFileID; }
        }

        public int? MeasurementID
        {
            set { _MeasurementID = value; }
            get { return _MeasurementID; }
        }

        public int? CategoryID
        {
            set { _CategoryID = value; }
            get { return _CategoryID; }
        }

        public string WaveFileName
        {
            set { _WaveFileName = value; }
            get { return _WaveFileName; }
        }

        public byte[] WaveFileData
        {
            set { _WaveFileData = value; }
            get { return _WaveFileData; }
        }

        public byte[] FlacData
        {
            set { flacData = value; }
            get { return flacData; }
        }

        public int? SampleRate
        {
            set { _SampleRate = value; }
            get { return _SampleRate; }
        }

        public int? NumberOfSamples
        {
            set { _NumberOfSamples = value; }
            get { return _NumberOfSamples; }
        }

        public int? BitsPerSample
        {
            set { _BitsPerSample = value; }
            get { return _BitsPerSample; }
        }

        /// <summary>
        /// Left out of XML serialization; after deserializing, the getter rebuilds the stream from
        /// WaveFileData or FlacData.
        /// </summary>
        [XmlIgnore]
        public Stream WaveFileStream
        {
            get
            {
                if (_WaveFileStream == null)
                {
                    ConstructWaveFileStream();
                }
                return _WaveFileStream;
            }
        }


        //Private Methods

        private void FillWaveFileParameters(Stream _fStream)
        {
            // Header offsets follow the standard 44-byte PCM layout: the 32-bit sample rate at 24
            // and the 16-bit bit depth at 34.
            Int32 bs = 1;
            BinaryReader br = new BinaryReader(_fStream);

            _fStream.Position = 24;
            _SampleRate = br.ReadInt32();

            _fStream.Position = 34;
            bs = Convert.ToInt32(br.ReadInt16());
            _BitsPerSample = bs;

            // Counts samples from the bytes after the header, ignoring channel count. For example,
            // an 88,044-byte 16-bit file gives (88044 - 44) / 2 = 44,000.
            _NumberOfSamples = Convert.ToInt32((_fStream.Length - 44) / (bs / 8));


            Byte[] waveData = new Byte[_fStream.Length];
            _fStream.Position = 0;
            _fStream.Read(waveData, 0, (int)_fStream.Length);

            // The stream holds the whole file and is left positioned at the end; Compress and
            // IsValid set their own positions before reading.
            _WaveFileStream = new MemoryStream();
            _WaveFileStream.Write(waveData, 0, waveData.Length);

            // For 16-bit audio at a rate FLAC allows, only the FLAC copy of the whole file is kept
            // and raw data stays null. Otherwise the bytes after offset 44 are kept as raw data.
            if (RentaZo.Base_Classes.FLAC.IsFlacPossible(_SampleRate) && (_BitsPerSample == 16))
            {

                flacData = Base_Classes.FLAC.Compress(waveData);
            }
            else
            {
                Byte[] data = new Byte[_fStream.Length - 44];
                _fStream.Position = 44;
                _fStream.Read(data, 0, (int)(_fStream.Length - 44));
                _WaveFileData = data;
            }
            // Closes both the reader and the source stream.
            br.Close();
            _fStream.Close();
        }
        /// <summary>
        /// Returns false rather than throwing. A missing stream, an unexpected header value, no
        /// samples or a file too short for its computed sample count all give false; read errors
        /// are logged.
        /// </summary>
        public bool IsValid()
        {
            bool retVal = true;

            try
            {
                if (WaveFileStream != null)
                {
                    int audioFormat;
                    double bitsPerSample, numberOfSamples;
                    BinaryReader reader = new BinaryReader(_WaveFileStream);

                    // Offset 22 is the channel count in the standard header, and only 1 is
                    // accepted. Because of this the divisor below is just bytes per sample.
                    _WaveFileStream.Position = 22;
                    audioFormat = reader.ReadInt16();

                    if (audioFormat == 1)
                    {
                        _WaveFileStream.Position = 34;
                        bitsPerSample = reader.ReadInt16();
                        // Double arithmetic, so a 1,044-byte 16-bit file gives (1044 - 44) / 2 =
                        // 500 reads. A file that ends early raises an end-of-stream exception,
                        // which gives false.
                        numberOfSamples = (_WaveFileStream.Length - 44) / ((bitsPerSample / 8) * (audioFormat));

                        if (numberOfSamples > 0)
                        {
                            for (int i = 0; i < numberOfSamples; i++)
                                if (bitsPerSample == 8)
                                    reader.ReadByte();
                                else
                                    Convert.ToInt32(reader.ReadInt16());
                        }
                        else
                            retVal = false;
                    }
                    else
                        retVal = false;

                }
                else
                    retVal = false;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.ToString(), Log.Level.Error);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Does nothing unless both bit depth and sample rate are set. Raw data takes priority over
        /// FLAC. If both are null, the field stays null and the getter returns null.
        /// </summary>
        private void ConstructWaveFileStream()
        {
            if (_BitsPerSample == null || _SampleRate == null)
                return;

            if (_WaveFileData != null)
            {
                _WaveFileStream = new MemoryStream();

                BinaryWriter writer = new BinaryWriter(_WaveFileStream);

                // Wave File Header
                writer.Write(new char[] { 'R', 'I', 'F', 'F' });
                writer.Write(_WaveFileData.Length + 44); //FileLength
                writer.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
                writer.Write((int)16);
                writer.Write((short)1);
                // Writes audio format 1 (PCM) and one channel.
                writer.Write((short)1);

                writer.Write(Convert.ToInt32(_SampleRate));
                // Byte rate for mono, e.g. 44,100 Hz at 16 bits gives 44100 * 2 = 88,200.
                writer.Write((int)(_SampleRate * (_BitsPerSample / 8)));

                // Block align is bytes per sample, since there is one channel.
                writer.Write((short)(_BitsPerSample / 8));

                writer.Write((short)(_BitsPerSample));
                writer.Write(new char[] { 'd', 'a', 't', 'a' });
                writer.Write(_WaveFileData.Length);

                _WaveFileStream.Write(_WaveFileData, 0, _WaveFileData.Length);
            }
            else if (flacData != null)
            {
                _WaveFileStream = new MemoryStream();

                // The decompressed bytes already begin with a header, so they are copied as they
                // are; the position is left at the end.
                var wave = Base_Classes.FLAC.Decompress(flacData);
                _WaveFileStream.Write(wave, 0, wave.Length);
            }
        }

        //Methods//////////////////////////////////////////////////////////////

        public void Close()
        {
            // Clears every form of the audio, so WaveFileStream returns null afterwards because
            // there is nothing left to rebuild from.
            _WaveFileData = null;
            flacData = null;

            if (_WaveFileStream != null)
                _WaveFileStream.Close();

            _WaveFileStream = null;
        }

        public override string ToString()
        {
            // Each set identifier gets its own line. The file name line is always written, even
            // when the name is null. CategoryID appears under the "Measurement Node ID" label.
            string outString = string.Empty;

            if (WaveFileID != null)
                outString = outString + " Data ID - " + WaveFileID.ToString() + "\n";

            outString = outString + " File Name - " + WaveFileName + "\n";

            if (CategoryID != null)
                outString = outString + " Measurement Node ID - " + CategoryID.ToString() + "\n";

            if (MeasurementID != null)
                outString = outString + " Measurement ID - " + MeasurementID.ToString() + "\n";

            return outString;
        }
    }

    /// <summary>
    /// Adds an optional emissivity value to the base measurement.
    /// </summary>
    public class TemperatureMeasurement : MeasurementBase
    {
        private double? _Emissivity = null;

        public TemperatureMeasurement()
        {
        }

        public double? Emissivity
        {
            set { _Emissivity = value; }
            get { return _Emissivity; }
        }
        /// <summary>
        /// Appends an emissivity line to the base class text only when a value is set.
        /// </summary>
        public override string ToString()
        {
            string outString = string.Empty;

            outString = base.ToString();

            if (Emissivity != null)
                outString = outString + " Emissivity - " + Emissivity.ToString() + "\n";

            return outString;
        }
    }
}
