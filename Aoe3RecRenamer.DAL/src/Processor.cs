using System;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Aoe3RecRenamer.DAL {
  public abstract class Processor {

    #region Members
      #region Protected Constructors
        protected Processor() { }
      #endregion

      #region Protected Constant Fields
        /// <summary>
        /// Read as bytes, while VERSION_LENGTH counts two-byte Unicode characters.
        /// </summary>
        protected const int VERSION_OFFSET = 271;  // bytes from header string to version string

        protected const int VERSION_LENGTH = 25;  // characters in version string

        protected const string VERSION_105 = "age3.exe 4.0106.0221.3285";  // compare to decide what version the game is
        protected const int STARTING_OFFSET = 359;
      #endregion

      #region Protected Ivars
        protected on_version_delegate m_on_version;

        protected FileStream m_stream;  // compressed stream

        protected InflaterInputStream m_iis;  // uncompressed stream

        protected BinaryReader m_reader;  // reads from uncompressed stream
      #endregion
    #endregion

    #region Static Public Methods
      /// <summary>
      /// Throws for an index outside 0 to 7.
      /// </summary>
      public static string GetCivCaption(int i) {
        return s_civ_captions[i];
      }
    #endregion

    #region Public Methods
      public abstract bool Process(string path);
    #endregion

    #region Abstract Protected Methods
      protected abstract bool process_data(int size);
    #endregion

    #region Protected Methods
      protected bool process(string path) {
        bool success = false;  // unless proven otherwise...

        try {

          // compressed stream...

          this.m_stream = new FileStream(path, FileMode.Open, FileAccess.Read);

          // read and check header...

          if (this.m_stream.ReadByte() != 'l' || this.m_stream.ReadByte() != '3' ||
              this.m_stream.ReadByte() != '3' || this.m_stream.ReadByte() != 't') {

            // unrecognized header, can't process

            return false;
          }

          // unpack the next 4 bytes to get the size of the uncompressed data...

          int size = 0;

          for (int i = 0; i < 4; i++) {
            // The four bytes are little-endian, so bytes 10 20 00 00 give 0x10 + (0x20 << 8) =
            // 8208. A -1 from end of file is added unchecked.
            size += this.m_stream.ReadByte() << (8 * i);
          }

          // uncompressed stream...

          this.m_iis = new InflaterInputStream(this.m_stream);

          if (this.m_iis == null) {
            return false;
          }

          // uncompressed to binary reader...

          this.m_reader = new BinaryReader(this.m_iis, Encoding.Unicode);

          // get past the header...

          for (int i = 0; i < VERSION_OFFSET; i++) {
            this.m_reader.ReadByte();
          }

          // read version...

          string version_string = "";

          for (int i = 0; i < VERSION_LENGTH; i++) {
            version_string += this.m_reader.ReadChar();
          }

          // what game version...

          GameVersions version = (version_string.CompareTo(VERSION_105) < 0)
            ? GameVersions.PRE_105
            : GameVersions.POST_105;

          // This result is overwritten by process_data below, so only the data walk decides the
          // return value; m_on_version must be set by the subclass or the call throws and the
          // catch returns false.
          success = m_on_version(version);

          // get past unknown stuff...

          for (int i = 0; i < 38; i++) {
            this.m_reader.ReadByte();
          }

          // The reader now sits STARTING_OFFSET bytes into the uncompressed data: 271 header
          // bytes, 25 two-byte characters is 50, and 38 more, 359 in all.
          success = process_data(size);
        }
        catch (Exception) {
        }
        finally {  // clean up

          // binary reader...

          if (this.m_reader != null) {
            this.m_reader.Close();
            this.m_reader = null;
          }

          // uncompressed stream...

          if (this.m_iis != null) {
            this.m_iis.Close();
            this.m_iis = null;
          }

          // compressed stream...

          if (this.m_stream != null) {
            this.m_stream.Close();
            this.m_stream = null;
          }
        }

        return success;
      }
    #endregion

    #region Member Delegates
      protected delegate bool on_version_delegate(GameVersions version);

      private static string[] s_civ_captions
        = { "Spanish",
            "British",
            "French",
            "Portuguese",
            "Dutch",
            "Russian",
            "German",
            "Ottoman" };
    #endregion
  }
}
