namespace Aoe3RecRenamer.DAL {
  public abstract class ValueProcessor : Processor {

    #region Members

    private const bool WAITING_NAME = true;
    private const bool WAITING_VALUE = !WAITING_NAME;

    protected ValueProcessor() { }

    protected on_value_delegate m_on_value;

    protected delegate bool on_value_delegate(string value);
    /// <summary>
    /// Walks alternating name/value entries until a callback returns true or a terminator is met;
    /// returns true only when done was set, never on end. The size argument is not used here.
    /// </summary>
    protected override bool process_data(int size) {
      int bytes_to_read = 0;  // temporary
      bool done = false;  // set when end marker found, or on_value returns true
      bool end = false;  // set when end of data or an invalid value type is found
      string value = "";  // current name or value

      bool mode = WAITING_NAME;  // starts with player color

      while (!end && !done) {

        if (mode == WAITING_NAME) {

          // read name length and check for end marker...

          bytes_to_read = m_reader.ReadInt32();

          // A zero or negative name length is the end marker and counts as done.
          if (bytes_to_read <= 0) {
            done = true;
          }
          else {

            // read the name and discard it...

            for (int i = 0; i < bytes_to_read; i++) {
              // Names are read as characters, so the length counts UTF-16 characters, not bytes.
              m_reader.ReadChar();
            }
          }
        }
        else {

          // read value type...

          bytes_to_read = m_reader.ReadInt32();

          switch (bytes_to_read) {
            case 9:  // read string

              // read string length...

              bytes_to_read = m_reader.ReadInt32();

              // read string...

              for (int i = 0; i < bytes_to_read; i++) {
                value += m_reader.ReadChar();
              }

              done = m_on_value.Invoke(value);
              // Cleared so the next string value does not append to this one.
              value = "";

              break;
            case 5:  // read bool
              done = m_on_value.Invoke(m_reader.ReadBoolean().ToString());

              break;
            case 2:  // read int32
              done = m_on_value.Invoke(m_reader.ReadInt32().ToString());

              break;
            case 1:  // read int32
              done = m_on_value.Invoke(m_reader.ReadInt32().ToString());

              break;
            // 0x10000 is 1 read with its two halves swapped, treated as the end of data.
            case 0x10000:  // recognized as end of data
              // (when value type is flipped)
              end = true;

              break;
            case 3:  // signed (not int or float); ignore
            case 4:  // (float); ignore
              // shouldn't get here
              end = true;

              break;
            default:  // not a valid value type; shouldn't get here

              end = true;

              break;

          }  // end switch
        }  // end else

        // Also flips after the last entry, which is harmless since the loop then exits.
        mode = !mode;  // flip mode for next name/value

      }  // end while

      return done;
    }

    #endregion
  }
}
