/*
 * Splits a byte stream into complete JSON objects: feed buffers bytes from the first opening
 * brace, counts braces outside string literals, and at depth zero trigger emits the UTF-8 text
 * before reset clears the state.
 */
using System.Collections.Generic;
using System.Text;

namespace ReinforcementDesign.JSON {
    /// <summary>
    /// Parse byte by byte and raise an event on every completed JSON object.
    /// </summary>
    public class JSONChunker {

        #region types
        public delegate void Chunk(object sender, string chunk);
        #endregion
        #region fields
        private const byte LEFT = (byte)'{', RIGHT = (byte)'}', 
            QUOTE = (byte)'"', ESCAPE = (byte)'\\';
        #endregion
        #region properties
        public event Chunk OnChunk;
        #endregion
        #region private fields
        private bool inString;
        private bool escape;
        private bool had;
        /// <summary>
        /// Brace depth, counted only outside strings.
        /// </summary>
        private int c;
        private List<byte> buffer;
        #endregion
        #region constructors
        public JSONChunker() { reset(); }
        #endregion

        private void reset() { 
          inString = false; escape = false;
          had = false; c = 0;
          buffer = new List<byte>();
        }

        public void feed(byte bite) {
            // Buffering before the escape check keeps escaped characters in the object text.
            if (had) buffer.Add(bite);
            if (escape) { escape = false; return; }
            switch (bite) {
                // The first brace is buffered here since the line above skipped it; earlier bytes
                // are dropped.
                case LEFT: if (!had) { had = true; buffer.Add(bite); }
                           if (!inString) c++; break;
                case RIGHT: if (!inString) c--; break;
                case QUOTE: inString = !inString; break;
                case ESCAPE: escape = true; break;
                default: break;
            }
            // For input x{"a":"}"} the quoted brace is ignored and the final brace brings c to 0,
            // emitting {"a":"}"}.
            if (had && c == 0) {
                trigger(); 
                reset();
            }
        }

        private void trigger() {
            if (OnChunk != null) {
                string chunk = Encoding.UTF8.GetString(buffer.ToArray());
                OnChunk(this, chunk);
            }
        }
    }
}
