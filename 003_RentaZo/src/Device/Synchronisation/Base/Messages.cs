/*
 * Builds and checks the byte frames exchanged with a device for file copy, upload, download,
 * process control, clock setting and key upload. Every frame has start byte 2, a two-byte
 * big-endian total length, a one-byte type, a payload and end byte 3. Each Create method writes a
 * request into a caller-supplied buffer and returns its length, and the matching Handle method
 * checks the reply, whose type is the request type plus one, returning 0 on success or a negative
 * code naming the first field that failed. Only the key-upload builders allocate their own buffer.
 */
namespace RentaZo.Device.Synchronisation.Base
{
    #region Using

    using System;
    using System.Text;
    using System.IO;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Holds no state, so one instance can build and check any number of frames.
    /// </summary>
    class Messages
    {
        #region control type definition

        /// <summary>
        /// Request and reply types for the key upload steps; each reply type is its request type
        /// plus one.
        /// </summary>
        private const byte TYPE_KEYSIZEUPLOADREQUEST = 118;
        private const byte TYPE_KEYSIZEUPLOADREPLY = 119;
        private const byte TYPE_KEYUPLOADREQUEST = 120;
        private const byte TYPE_KEYUPLOADREPLY = 121;

        #endregion

        #region Public 

        /// <summary>
        /// Fixed 6-byte frame: start 2, length bytes 0 and 6, type 32, a zero payload byte, end 3.
        /// The caller's buffer must already hold at least 6 bytes.
        /// </summary>
        public void CreateCopyCmdMessage(ref byte[] message, out int length)
        {
            length = 6;

            // Message control header
            message[0] = 2;
            // The length is split high byte first; 6 gives 0x00, 0x06, and a length of 300 would
            // give 0x01, 0x2C.
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 32;
            message[4] = 0;
            message[5] = 3;
        }

        /// <summary>
        /// Expects exactly 6 bytes; the codes run -1 for size, -2 start, -3 high length byte, -4
        /// low length byte, -5 type (33 here) and -7 end byte.
        /// </summary>
        public int HandleCopyCmdAckMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 33)
                return -5;

            // A nonzero status byte is returned as is, so a positive result is the device's status
            // rather than a frame error.
            if (data[4] != 0)
                return data[4];

            if (data[5] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// Same fixed 6-byte layout as the copy command, with type 48.
        /// </summary>
        public void CreateProcessRequestMessage(ref byte[] message, out int length)
        {
            length = 6;

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 48;
            message[4] = 0;
            message[5] = 3;
        }

        /// <summary>
        /// Reply type 49; a nonzero status byte is passed back as a positive value.
        /// </summary>
        public int HandleProcessRequestAckMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 49)
                return -5;

            if (data[4] != 0)
                return data[4];

            if (data[5] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// Variable frame of the name's length plus 5 bytes (4 header bytes and the end byte);
        /// "a.txt" gives a 10-byte frame with the name in bytes 4 to 8 and 3 in byte 9. The buffer
        /// must be large enough for that length.
        /// </summary>
        public void CreateFileNameAckMessage(string filename, ref byte[] message, out int length)
        {
            char[] chararray = new Char[filename.Length];
            length = filename.Length + 5;

            chararray = filename.ToCharArray();

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 16;

            int i = 0;

            // Each char is cast to byte, so only its low 8 bits are sent.
            for (i = 0; i < filename.Length; i++)
                message[4 + i] = (byte)chararray[i];

            // After the loop i equals the name length, so the end byte lands right after the last
            // name byte.
            message[4 + i] = 3;
        }

        /// <summary>
        /// Unlike the copy and process acks, a nonzero status byte here gives -6 instead of the
        /// status value.
        /// </summary>
        public int HandleFileNameAckMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 17)
                return -5;

            if (data[4] != 0)
                return -6;

            if (data[5] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// Same name frame layout as above, with type 24.
        /// </summary>
        public void CreateSourceFileMessage(string filename, ref byte[] message, out int length)
        {
            char[] chararray = new Char[filename.Length];
            length = filename.Length + 5;

            chararray = filename.ToCharArray();

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 24;

            int i = 0;

            for (i = 0; i < filename.Length; i++)
                message[4 + i] = (byte)chararray[i];

            message[4 + i] = 3;
        }

        /// <summary>
        /// Reply type 25, with nonzero status reported as -6.
        /// </summary>
        public int HandleSourceFileAckMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 25)
                return -5;

            if (data[4] != 0)
                return -6;

            if (data[5] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// Name frame with type 50.
        /// </summary>
        public void CreateProcessStopMessage(string filename, ref byte[] message, out int length)
        {
            char[] chararray = new Char[filename.Length];
            length = filename.Length + 5;

            chararray = filename.ToCharArray();

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 50;

            int i = 0;

            for (i = 0; i < filename.Length; i++)
                message[4 + i] = (byte)chararray[i];

            message[4 + i] = 3;
        }

        /// <summary>
        /// Reply type 51.
        /// </summary>
        public int HandleProcessStopAckMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 51)
                return -5;

            if (data[4] != 0)
                return -6;

            if (data[5] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// Name frame with type 22.
        /// </summary>
        public void CreateTargetFileMessage(string filename, ref byte[] message, out int length)
        {
            char[] chararray = new Char[filename.Length];
            length = filename.Length + 5;

            chararray = filename.ToCharArray();

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 22;

            int i = 0;

            for (i = 0; i < filename.Length; i++)
                message[4 + i] = (byte)chararray[i];

            message[4 + i] = 3;
        }

        /// <summary>
        /// Reply type 23.
        /// </summary>
        public int HandleTargetFileAckMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 23)
                return -5;

            if (data[4] != 0)
                return -6;

            if (data[5] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// 13-byte frame carrying the file size in 8 bytes, lowest byte first; a 300-byte file
        /// gives 0x2C, 0x01 and then six zero bytes. The size is also returned through filesize.
        /// </summary>
        public void CreateFileSizeMessage(string filename, ref byte[] message, out int length, out long filesize)
        {
            // FileInfo.Length throws if the file does not exist.
            FileInfo f = new FileInfo(filename);

            length = 13;

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 18;


            filesize = f.Length;

            int i = 0;

            for (i = 0; i < 8; i++)
            {
                message[4 + i] = (byte)(filesize & 0xFF);
                // Dividing by 256 moves the next byte into the low 8 bits for the following pass.
                filesize = (filesize / (256));
            }

            // The loop consumed filesize, so it is reloaded to return the real size.
            filesize = f.Length;

            message[4 + i] = 3;
        }

        /// <summary>
        /// Fixed 6-byte frame with type 8.
        /// </summary>
        public void CreateFileUploadMessage(ref byte[] message, out int length)
        {
            length = 6;

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 8;
            message[4] = 0;
            message[5] = 3;
        }

        /// <summary>
        /// Reply type 9.
        /// </summary>
        public int HandleFileUploadAckMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 9)
                return -5;

            if (data[4] != 0)
                return -6;

            if (data[5] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// Fixed 6-byte frame with type 6.
        /// </summary>
        public void CreateFileCopyMessage(ref byte[] message, out int length)
        {
            length = 6;

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 6;
            message[4] = 0;
            message[5] = 3;
        }

        /// <summary>
        /// Reply type 7.
        /// </summary>
        public int HandleFileCopyAckMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 7)
                return -5;

            if (data[4] != 0)
                return -6;

            if (data[5] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// Checks the reply to the file size frame, type 19.
        /// </summary>
        public int HandleFileSizeAckMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 19)
                return -5;

            if (data[4] != 0)
                return -6;

            if (data[5] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// Fixed 6-byte frame with type 64.
        /// </summary>
        public void CreateDownloadFileMessage(ref byte[] message, out int length)
        {
            length = 6;

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 64;
            message[4] = 0;
            message[5] = 3;
        }

        /// <summary>
        /// Reply type 65.
        /// </summary>
        public int HandleDownloadFileAckMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 65)
                return -5;

            if (data[4] != 0)
                return -6;

            if (data[5] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// Name frame with type 66.
        /// </summary>
        public void CreateDownloadFileNameMessage(string filename, ref byte[] message, out int length)
        {
            char[] chararray = new Char[filename.Length];
            length = filename.Length + 5;

            chararray = filename.ToCharArray();

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 66;

            int i = 0;

            for (i = 0; i < filename.Length; i++)
                message[4 + i] = (byte)chararray[i];

            message[4 + i] = 3;
        }

        /// <summary>
        /// Reply type 67; unlike the other replies, success here needs status byte 1, and any other
        /// value gives -6.
        /// </summary>
        public int HandleDownloadFileNameReplyMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 67)
                return -5;

            if (data[4] != 1)
                return -6;

            if (data[5] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// Fixed 6-byte frame with type 68; it always returns 0.
        /// </summary>
        public int CreateDownloadFileSizeRequestMessage(ref byte[] message, out int length)
        {
            length = 6;

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 68;
            message[4] = 0;
            message[5] = 3;

            return 0;
        }

        /// <summary>
        /// Expects a 10-byte reply of type 69 with a 4-byte big-endian length in bytes 4 to 7.
        /// </summary>
        public int HandleDownloadFileSizeReplyMessage(byte[] data, int size, out int filelength)
        {
            filelength = 0;

            if (size != 10)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 10)
                return -4;

            if (data[3] != 69)
                return -5;

            // The bytes are combined high first: 00 00 01 2C gives 300. A top byte of 0x80 or more
            // makes the int negative. filelength is set even when the status or end check after it
            // fails.
            filelength = 0;
            filelength = filelength + ((int)data[4]);
            filelength = filelength << 8;
            filelength = filelength + ((int)data[5]);
            filelength = filelength << 8;
            filelength = filelength + ((int)data[6]);
            filelength = filelength << 8;
            filelength = filelength + ((int)data[7]);

            if (data[8] != 0)
                return -6;

            if (data[9] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// Fixed 6-byte frame with type 70.
        /// </summary>
        public void CreateDownloadStartTransferMessage(ref byte[] message, out int length)
        {
            length = 6;

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 70;
            message[4] = 0;
            message[5] = 3;
        }

        /// <summary>
        /// Fixed 6-byte frame with type 80.
        /// </summary>
        public void CreateRunCmdRequestMessage(ref byte[] message, out int length)
        {
            length = 6;

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 80;
            message[4] = 0;
            message[5] = 3;
        }

        /// <summary>
        /// Reply type 81; a nonzero status byte is returned as a positive value.
        /// </summary>
        public int HandleRunCmdRequestAckMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 81)
                return -5;

            if (data[4] != 0)
                return data[4];

            if (data[5] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// Name frame with type 82, indexing the string directly; the same char-to-byte truncation
        /// applies.
        /// </summary>
        public void CreateRunCmdMessage(string procesname, ref byte[] message, out int length)
        {
            length = procesname.Length + 5;

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 82;

            int i = 0;

            for (i = 0; i < procesname.Length; i++)
                message[4 + i] = (byte)procesname[i];

            message[4 + i] = 3;
        }

        /// <summary>
        /// Reaching the end means data[4] was 0, so success returns 0.
        /// </summary>
        public int HandleRunCmdAckMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 83)
                return -5;

            if (data[4] != 0)
                return -6;

            if (data[5] != 3)
                return -7;

            return data[4];
        }

        /// <summary>
        /// 13-byte frame of type 122 with the time and date packed as decimal numbers in two
        /// big-endian 4-byte fields.
        /// </summary>
        public void CreateSetTimeDateMessage(DateTime datetime, ref byte[] message, out int length)
        {
            length = 13;

            // Time becomes hour times 10000 plus minute times 100 plus second, so 13:45:09 gives
            // 134509.
            Int32 time = datetime.Hour; time *= 100;
            time += datetime.Minute; time *= 100;
            time += datetime.Second;

            // Date becomes day times 10000 plus month times 100 plus the year less 2000, so day 5,
            // month 11 and a year 30 past 2000 give 51130. Years before 2000 make the last part
            // negative.
            Int32 date = datetime.Day; date *= 100;
            date += datetime.Month; date *= 100;
            date += (datetime.Year - 2000);

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = 122;

            // Both values are written high byte first, time in bytes 4 to 7 and date in bytes 8 to
            // 11.
            message[4] = (byte)((time >> 24) & 0xff);
            message[5] = (byte)((time >> 16) & 0xff);
            message[6] = (byte)((time >> 8) & 0xff);
            message[7] = (byte)(time & 0xff);

            message[8] = (byte)((date >> 24) & 0xff);
            message[9] = (byte)((date >> 16) & 0xff);
            message[10] = (byte)((date >> 8) & 0xff);
            message[11] = (byte)(date & 0xff);

            message[12] = 3;
        }

        /// <summary>
        /// Reply type 123; success returns 0 because data[4] must be 0 to get here.
        /// </summary>
        public int HandleTimeAckMessage(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != 123)
                return -5;

            if (data[4] != 0)
                return -6;

            if (data[5] != 3)
                return -7;

            return data[4];
        }

        /// <summary>
        /// Replaces the caller's buffer with a new 7-byte array, so no presized buffer is needed.
        /// </summary>
        public void CreateKeySizeUploadMessage(Int32 keysize, ref byte[] message, out int length)
        {
            length = 7;
            message = new byte[7];

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = TYPE_KEYSIZEUPLOADREQUEST;
            // Sends keysize plus 5, the total length CreateKeyUploadMessage gives a key of that
            // size, high byte first; a 256-byte key sends 261 as 0x01, 0x05.
            message[4] = (byte)(((keysize + 5) >> 8) & 0xff);
            message[5] = (byte)((keysize + 5) & 0xff);
            message[6] = 3;
        }

        /// <summary>
        /// Fixed 6-byte reply of type 119 with a zero status byte.
        /// </summary>
        public int HandleKeySizeUploadReply(byte[] data, int size)
        {
            if (size != 6)
                return -1;

            if (data[0] != 2)
                return -2;

            if (data[1] != 0)
                return -3;

            if (data[2] != 6)
                return -4;

            if (data[3] != TYPE_KEYSIZEUPLOADREPLY)
                return -5;

            if (data[4] != 0)
                return -6;

            if (data[5] != 3)
                return -7;

            return 0;
        }

        /// <summary>
        /// Allocates a buffer of exactly key length plus 5 and copies the key bytes unchanged after
        /// the 4-byte header.
        /// </summary>
        public void CreateKeyUploadMessage(byte[] keyArray, ref byte[] message, out int length)
        {
            length = keyArray.Length + 5;
            message = new byte[length];

            // Message control header
            message[0] = 2;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = TYPE_KEYUPLOADREQUEST;

            int i = 0;

            for (i = 0; i < keyArray.Length; i++)
                message[4 + i] = keyArray[i];

            message[4 + i] = 3;
        }

        /// <summary>
        /// Accepts any reply of at least 6 bytes; it checks the start byte, type 121 and the last
        /// byte, but not the length bytes.
        /// </summary>
        public int HandleKeyReplyMessage(ref string reply, ref int replyCode, byte[] data, int size)
        {
            int length = 0;

            if (size < 6)
                return -1;

            if (data[0] != 2)
                return -2;

            length = data[1];
            length = length << 8 | data[2];

            if (data[3] != TYPE_KEYUPLOADREPLY)
                return -5;

            if (data[size - 1] != 3)
                return -7;

            // The status code is byte 4 and is returned through replyCode whatever its value.
            replyCode = data[4];

            // The text is everything between the status byte and the end byte, so a 9-byte reply
            // carries bytes 5 to 7 and a 6-byte reply an empty string.
            byte[] text = new byte[size - 6];

            for (int i = 0; i < size - 6; i++)
            {
                text[i] = data[5 + i];
                reply = reply + (data[5 + i]).ToString();
            }

            // The final reply is the text bytes decoded as ASCII, which replaces anything put into
            // reply earlier.
            reply = System.Text.Encoding.ASCII.GetString(text);

            return 0;
        }
        #endregion
    }
}
