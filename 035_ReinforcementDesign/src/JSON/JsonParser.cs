/*
 * Parses JSON one byte at a time, using small state machines built from closures. Each strategy is
 * a delegate that takes a byte and returns true if it consumed it. It returns false when its value
 * has ended and the byte belongs to whatever comes next; syntax errors throw. A strategy keeps its
 * state in captured variables and changes its current step by reassigning a local. chain runs a
 * list of strategies in order and hands each rejected byte to the next one. The public Parse
 * methods feed bytes to the matching strategy until it first returns false, then return the value
 * it filled in.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

namespace ReinforcementDesign.JSON
{
    public class JsonParser
    {
        private const byte BRACKET_LEFT = 123;
        private const byte BRACKET_RIGHT = 125;
        private const byte DOUBLE_QUOTE = 34;
        private const byte SLASH = (byte)'/';
        private const byte BACKSLASH = (byte)'\\';
        private const byte SMALL_B = (byte)'b';
        private const byte SMALL_E = (byte)'e';
        private const byte CAPITAL_E = (byte)'E';
        private const byte SMALL_F = (byte)'f';
        private const byte SMALL_N = (byte)'n';
        private const byte SMALL_R = (byte)'r';
        private const byte SMALL_T = (byte)'t';
        private const byte BACKSPACE = 0x08;
        private const byte FORM_FEED = 0x0C;
        private const byte NEWLINE = (byte)'\n';
        private const byte CRC = (byte)'\r';
        private const byte TAB = (byte)'\t';
        private const byte POINT = (byte)'.';
        private const byte PLUS = (byte)'+';
        private const byte MINUS = (byte)'-';
        private const byte SQUARE_LEFT = (byte)'[';
        private const byte SQUARE_RIGHT = (byte)']';
        private const byte CURLY_LEFT = (byte)'{';
        private const byte CURLY_RIGHT = (byte)'}';
        private const byte COMMA = (byte)',';
        private const byte SPACE = (byte)' ';
        private const byte COLON = (byte)':';

        /// <summary>
        /// Turns one byte into a string for error messages; bytes above 127 come out as '?' under
        /// ASCII.
        /// </summary>
        static string _s(byte b)
        {
            return Encoding.ASCII.GetString(new byte[] { b });
        }

        static bool isDigit(byte b)
        {
            return (b >= (byte)'0' && b <= (byte)'9');
        }

        /// <summary>
        /// Matches a fixed byte sequence one byte per call, counting progress in the captured i. It
        /// returns true while bytes match and throws on the first mismatch. Once the whole sequence
        /// has matched, it returns false for every later byte without consuming it. For "null", the
        /// bytes n, u, l and l each return true and the next byte returns false.
        /// </summary>
        static strategy expect(byte[] seq)
        {
            int i = 0;
            return delegate (byte b)
            {
                if (i < seq.Length)
                {
                    if (b != seq[i])
                    {
                        throw new Exception("Parse error! Unexpected token \"" + _s(b) + "\"");
                    }
                    i++;
                    return true;
                }
                // alle zeichen passen, wir haben alle geschafft
                return false;
            };
        }

        static strategy expect(string s)
        {
            // The literals are ASCII, so UTF-8 gives one byte per character.
            return expect(Encoding.UTF8.GetBytes(s));
        }

        /// <summary>
        /// Consumes any run of spaces, tabs, CRs and LFs and never finishes on its own. It returns
        /// false at the first other byte, which is what lets chain move past it.
        /// </summary>
        static strategy whitespace()
        {
            return delegate (byte b)
            {
                return b == SPACE || b == CRC || b == NEWLINE || b == TAB;
            };
        }

        /// <summary>
        /// strategy reports whether a byte was consumed, cb only observes a byte, and factory
        /// builds a fresh strategy for each new array element or object member.
        /// </summary>
        public delegate void cb(byte b);
        delegate strategy factory();
        public delegate bool strategy(byte b);

        /// <summary>
        /// Passes each byte to sub. When sub rejects the byte, it calls cb with that byte before
        /// reporting false.
        /// </summary>
        static strategy wrap(strategy sub, cb cb)
        {
            return delegate (byte b)
            {
                bool bo = sub(b);
                if (!bo)
                {
                    cb(b);
                }
                return bo;
            };
        }

        /// <summary>
        /// Runs the strategies in order. When the current one rejects a byte, the same byte goes to
        /// the next one, until one consumes it or the list runs out. A strategy that has been left
        /// behind is never called again. The result is false only when the last strategy rejects
        /// the byte. Example with whitespace followed by expect("a"): a space is consumed by
        /// whitespace; then 'a' is rejected by whitespace and consumed by expect.
        /// </summary>
        static strategy chain(strategy[] seq)
        {
            int index = 0, max = seq.Length - 1;
            strategy current = seq[index];

            return delegate (byte b)
            {
                bool bo = current(b);
                while (!bo && index < max)
                {
                    current = seq[++index];
                    bo = current(b);
                }

                return bo;
            };
        }

        /// <summary>
        /// Reads the stream in 16 KB chunks and feeds every byte to one value strategy until Read
        /// returns 0. Unlike Parse, it keeps feeding after the value has ended. A finished strategy
        /// keeps returning false, so bytes after the value are ignored.
        /// </summary>
        public JsonValue ParseFromStream(Stream rs)
        {
            JsonContainer cont = new JsonContainer();
            var func = GetValueStrategy(cont);
            int chunkSize = 16 * 1024;
            byte[] buffer = new byte[chunkSize];
            // Starting at -1 makes the loop run at least once.
            int count = -1;
            while (count != 0)
            {
                count = rs.Read(buffer, 0, chunkSize);
                for (int i = 0; i < count; i++)
                {
                    func(buffer[i]);
                }
            }
            return cont.value;
        }

        /// <summary>
        /// Chooses the kind of value from its first byte and creates it in ct. It then replaces sub
        /// with that kind's strategy and passes the same first byte on, because each of those
        /// strategies checks its own opening byte. Leading whitespace is not skipped here and
        /// throws, so arrays and objects put a whitespace step in front of this strategy.
        /// </summary>
        public strategy GetValueStrategy(JsonContainer ct)
        {
            strategy sub;

            sub = delegate (byte b)
            {
                if (b == (byte)'t' || b == (byte)'f')
                {
                    ct.value = new JsonBoolean();
                    sub = GetBooleanStrategy((JsonBoolean)ct.value);
                    sub(b);
                    return true;
                }
                else if (b == (byte)'n')
                {
                    ct.value = new JsonNull();
                    sub = expect("null");
                    sub(b);
                    return true; 
                }
                else if (b == DOUBLE_QUOTE)
                {
                    ct.value = new JsonString();
                    sub = GetStringStrategy((JsonString)ct.value);
                    sub(b);
                    return true;
                }
                else if (isDigit(b) || b == POINT || b == MINUS || b == PLUS)
                {
                    // A sign or a point can also start a number. The number strategy drops a
                    // leading plus, so +5 parses as 5.
                    ct.value = new JsonNumber();
                    sub = GetNumberStrategy((JsonNumber)ct.value);
                    sub(b);
                    return true;
                }
                else if (b == (byte)'[')
                { // [
                    ct.value = new JsonArray();
                    sub = GetArrayStrategy((JsonArray)ct.value);
                    sub(b);
                    return true;
                }
                else if (b == (byte)'{')
                { // {
                    ct.value = new JsonObject();
                    sub = GetObjectStrategy((JsonObject)ct.value);
                    sub(b);
                    return true;
                }
                throw new Exception("Unexpected token \"" + _s(b) + "\".");
            };


            // The returned delegate reads sub on every call, so after the first byte it forwards
            // to the chosen strategy. Returning sub itself would keep calling the dispatcher.
            return delegate (byte b)
            {
                return sub(b);
            };
        }

        /// <summary>
        /// Parses an array in steps: first the opening bracket, then optional whitespace with a
        /// check for an empty array. Each element then gets a fresh chain of whitespace, value,
        /// append, whitespace and separator. The steps are declared before they are assigned so the
        /// delegates can refer to each other. Trace for [1]: '[' is consumed and '1' starts a
        /// number. ']' ends the number, the element is appended, and shouldContinue takes ']' and
        /// moves to done.
        /// </summary>
        public strategy GetArrayStrategy(JsonArray arr)
        {
            strategy sub;

            strategy afterOpen = null, shouldContinue = null, done = null;
            factory getValue = null;


            sub = delegate (byte b)
            {
                if (b != (byte)'[')
                {
                    // wird [ erwartet, und das war es nicht Fehler!
                    throw new Exception("Unexpected token \"" + _s(b) + "\".");
                }
                sub = afterOpen;
                return true;
            };

            // After '[', whitespace is skipped. A ']' makes the array empty; any other byte starts
            // the first element with that byte.
            afterOpen = chain(new strategy[]{
                whitespace(), // whitespace
                delegate(byte b)
                {
                    if (b == SQUARE_RIGHT)
                    {
                        // done
                        sub = done;
                        return true;
                    }

                    // warte auf starten des nächsten values, bzw das ende
                    sub = getValue();

                    // innerhalb des arrays wird das byte gelesen
                    return sub(b);
                }
            });

            // Each element gets its own container and chain, because chain and the value strategy
            // keep state that cannot be reused.
            getValue = () =>
            {
                JsonContainer ct = new JsonContainer();
                return chain(new strategy[] {
                // whitespace
                whitespace(),
                // value
                GetValueStrategy(ct),
                // in array schieben
                delegate(byte b){
                    // Reached with the byte that ended the value. It adds the element and returns
                    // false, passing that byte on to the following whitespace and separator steps.
                    arr.Add(ct.value);
                    return false;
                },
                // whitespace
                whitespace(),
                // shouldContinue
                shouldContinue,
            });
            };

            // After a comma a new element chain starts, so a trailing comma, as in [1,], throws
            // when the value strategy sees ']'.
            shouldContinue = delegate (byte b)
            {
                if (b == (byte)',')
                {
                    // den nächsten value lesen
                    sub = getValue();
                    return true;
                }
                else if (b == (byte)']')
                {
                    // done
                    sub = done;
                    return true;
                }
                throw new Exception("Parse error! Unexpected token\"" + _s(b) + "\"");
            };

            // Once the array is closed, every byte is rejected, which tells the caller the array
            // has ended.
            done = delegate (byte b)
            {
                return false;
            };

            return delegate (byte b)
            {
                return sub(b);
            };
        }

        /// <summary>
        /// Parses an object with the same step layout as arrays: the opening brace, then optional
        /// whitespace with a check for an empty object. Each member then gets a fresh chain for
        /// key, colon, value and separator.
        /// </summary>
        public strategy GetObjectStrategy(JsonObject obj)
        {
            strategy sub;

            strategy afterOpen = null, done = null;
            factory keyValue = null;

            sub = delegate (byte b)
            {
                if (b != (byte)'{')
                {
                    throw new Exception("Parse error! Unexpected token \"" + _s(b) + "\"");
                }
                sub = afterOpen;
                return true;
            };

            afterOpen = chain(new strategy[]{
                whitespace(),
                delegate(byte b)
                {
                    if (b == (byte)'}')
                    {
                        sub = done;
                        return true;
                    }
                    sub = keyValue();
                    return sub(b);
                }
            });

            // The key goes into its own JsonString and the value into its own container. Both are
            // read in the last step, once the value has ended.
            keyValue = () =>
            {
                JsonString key = new JsonString();
                JsonContainer ct = new JsonContainer();
                bool hadColon = false;
                return chain(new strategy[]{
                whitespace(),   // whitespace
                GetStringStrategy(key), // key
                whitespace(),   // whitespace
                delegate(byte b){   // colon

                    // The colon step must consume exactly one ':' and then give up the next byte.
                    // chain keeps calling the same step while it returns true, so the hadColon
                    // flag is what tells the two calls apart.
                    if(!hadColon){
                        if(b != (byte)':'){
                            throw new Exception("Parse error! Unexpected token \":\".");
                        }
                        hadColon = true;
                        return true;
                    }else{
                        return false;
                    }
                },
                whitespace(),   // whitespace
                GetValueStrategy(ct),   // value
                whitespace(),   // whitespace
                delegate(byte b){
                    // Stores the member before checking the separator; a repeated key replaces the
                    // earlier value through the indexer.
                    obj[key.value] = ct.value;
                    if(b == (byte)','){
                        // The next chain starts with whitespace and then requires a quote, so a
                        // trailing comma before '}' throws.
                        sub = keyValue();
                        return true;
                    }else if(b == (byte)'}'){
                        sub = done;
                        return true;
                    }
                    throw new Exception("Parse error! Unexpected token \"" + _s(b) + "\"");
                }
            });
            };

            // As in arrays, a closed object rejects every byte so the caller moves on.
            done = delegate (byte b)
            {
                return false;
            };

            return delegate (byte b)
            {
                return sub(b);
            };
        }

        /// <summary>
        /// Collects the raw bytes between the quotes in mem and decodes them as UTF-8 only at the
        /// closing quote, so multi-byte characters pass through unchanged. Escapes are handled by
        /// switching sub to the escape or unicode step for the following bytes.
        /// </summary>
        public strategy GetStringStrategy(JsonString str)
        {
            strategy sub;
            List<byte> mem = new List<byte>();

            strategy body = null, escape = null, done = null, unicode = null;
            int hexCount = 0, code = 0;
            char high = '\0';

            sub = delegate (byte b)
            {
                if (b != (byte)'"')
                {
                    throw new Exception("Unexpected token \"" + _s(b) + "\". Expected '\"'!");
                }
                sub = body;
                return true;
            };

            escape = delegate (byte b)
            {
                // t, n, r, b and f become their control bytes, and u starts a four-digit code. Any
                // other byte is kept as it is, which covers \", \\ and \/.
                if (b == SMALL_T) mem.Add(0x09);
                else if (b == SMALL_N) mem.Add(0x0a);
                else if (b == SMALL_R) mem.Add(0x0d);
                else if (b == SMALL_B) mem.Add(0x08);
                else if (b == SMALL_F) mem.Add(0x0c);
                else if (b == (byte)'u') { code = 0; hexCount = 0; sub = unicode; return true; }
                else mem.Add(b);
                sub = body;
                return true;
            };

            unicode = delegate (byte b)
            {
                code = code * 16 + int.Parse(_s(b), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                if (++hexCount < 4) return true;
                char c = (char)code;
                if (char.IsHighSurrogate(c)) high = c;
                else
                {
                    mem.AddRange(Encoding.UTF8.GetBytes(high != '\0' && char.IsLowSurrogate(c) ? new char[] { high, c } : new char[] { c }));
                    high = '\0';
                }
                sub = body;
                return true;
            };

            body = delegate (byte b)
            {
                if (b == BACKSLASH)
                {
                    sub = escape;
                }
                else if (b == DOUBLE_QUOTE)
                {
                    sub = done;
                    // The closing quote sets the final text. done then rejects the next byte, so
                    // the caller sees the end of the string one byte later.
                    str.value = Encoding.UTF8.GetString(mem.ToArray());
                    return true;
                }
                else
                {
                    mem.Add(b);
                }
                return true;
            };

            done = delegate (byte b)
            {
                return false;
            };

            return delegate (byte b)
            {
                return sub(b);
            };
        }

        /// <summary>
        /// Builds the number's text in mem and parses it with double.Parse once a byte arrives that
        /// cannot belong to the number. Each state decides whether a point, an exponent or a sign
        /// may come next.
        /// </summary>
        public strategy GetNumberStrategy(JsonNumber num)
        {
            strategy sub;

            List<byte> mem = new List<byte>();
            bool hadPoint = false;
            bool hadE = false;

            strategy digit = null, done = null;

            // double.Parse throws a FormatException on text such as "-" or "1e", which holds no
            // complete number.
            strategy finalize = delegate (byte b)
            {
                num.value = double.Parse(System.Text.Encoding.UTF8.GetString(mem.ToArray()), CultureInfo.InvariantCulture);
                return true;
            };

            // TryParse fails quietly on partial text such as "-", leaving the previous value in
            // place.
            cb track = delegate (byte b)
            {
                double v;
                if (double.TryParse(Encoding.UTF8.GetString(mem.ToArray()), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out v)) num.value = v;
            };

            strategy first;

            // Accepts the first byte of the mantissa or of the exponent: a digit, minus or point
            // is kept, while a plus is skipped.
            sub = first = delegate (byte b)
            {
                if (
                    isDigit(b)
                    || b == MINUS
                    || b == POINT
                )
                {
                    mem.Add(b);
                    track(b);

                    sub = digit;
                    return true;
                }
                else if (
                    b == PLUS
                )
                {
                    sub = digit;
                    return true;
                }
                throw new Exception("Parse error! Unable to parse number. Unexpected token: \"" + Encoding.ASCII.GetString(new byte[] { b }) + "\".");
            };

            digit = delegate (byte b)
            {
                if (isDigit(b))
                {
                    mem.Add(b);
                    track(b);
                    return true;
                }
                else if (b == POINT)
                {
                    // A second point ends the number without consuming the byte.
                    if (hadPoint)
                    {
                        finalize(b);
                        sub = done;
                        return false;
                    }
                    else
                    {
                        mem.Add(b);
                        hadPoint = true;
                    }
                    return true;
                }
                else if (b == SMALL_E || b == CAPITAL_E)
                {
                    if (hadE)
                    {
                        finalize(b);
                        sub = done;
                        return false;
                    }
                    else
                    {
                        // Setting hadPoint here means a point inside the exponent ends the number.
                        // After e, sub goes back to first so a sign may follow: 2e+3 keeps "2e3"
                        // and parses to 2000.
                        hadPoint = true;
                        hadE = true;
                        mem.Add(b);


                        sub = first;
                        return true;
                    }
                }


                // Ends the number. A number at the very end of the input gets no terminating
                // byte, so its value is kept current as each digit arrives.
                finalize(b);
                sub = done;

                return false;
            };

            done = delegate (byte b)
            {
                return false;
            };

            return delegate (byte b)
            {
                return sub(b);
            };
        }

        /// <summary>
        /// The first byte fixes the value before the rest of the word is checked. expect then
        /// throws on any byte that does not continue true or false.
        /// </summary>
        public strategy GetBooleanStrategy(JsonBoolean bl)
        {
            strategy sub;

            sub = delegate (byte b)
            {
                if (b == (byte)'f')
                {
                    bl.value = false;
                    sub = expect("false");
                    sub(b);
                    return true;
                }
                else if (b == (byte)'t')
                {
                    bl.value = true;
                    sub = expect("true");
                    sub(b);
                    return true;
                }
                throw new Exception("Parse error! Unexpected token \"" + _s(b) + "\"");
            };

            return delegate (byte b)
            {
                return sub(b);
            };
        }

        /// <summary>
        /// Stops at the first byte the strategy does not consume, so false here means the value
        /// ended, not an error; errors arrive as exceptions. Anything after a complete value is
        /// ignored. Empty input returns null, because no value was created.
        /// </summary>
        public JsonValue Parse(byte[] b)
        {
            JsonContainer ct = new JsonContainer();
            var func = GetValueStrategy(ct);
            bool noError = true;
            for (int i = 0; i < b.Length && noError != false; i++)
            {
                noError = func(b[i]);
            }
            return ct.value;
        }

        public JsonValue Parse(string str)
        {
            return Parse(Encoding.UTF8.GetBytes(str));
        }

        /// <summary>
        /// Same loop with the array strategy: the input must start with '[' and no leading
        /// whitespace, and empty input gives an empty array.
        /// </summary>
        public JsonArray ParseArray(byte[] b)
        {
            JsonArray arr = new JsonArray();
            var func = GetArrayStrategy(arr);
            bool noError = true;
            for (int i = 0; i < b.Length && noError != false; i++)
            {
                noError = func(b[i]);
            }
            return arr;
        }

        public JsonArray ParseArray(string str)
        {
            return ParseArray(Encoding.UTF8.GetBytes(str));
        }

        public JsonObject ParseObject(byte[] b)
        {
            JsonObject obj = new JsonObject();
            var func = GetObjectStrategy(obj);
            bool noError = true;
            for (int i = 0; i < b.Length && noError != false; i++)
            {
                noError = func(b[i]);
            }
            return obj;
        }

        public JsonObject ParseObject(string str)
        {
            return ParseObject(Encoding.UTF8.GetBytes(str));
        }

        public JsonString ParseString(byte[] b)
        {
            JsonString str = new JsonString();
            var func = GetStringStrategy(str);
            bool noError = true;
            for (int i = 0; i < b.Length && noError != false; i++)
            {
                noError = func(b[i]);
            }
            return str;
        }

        public JsonString ParseString(string str)
        {
            return ParseString(Encoding.UTF8.GetBytes(str));
        }

        /// <summary>
        /// Empty input gives 0. A number that runs to the end of the input keeps the value tracked
        /// from its last digit.
        /// </summary>
        public JsonNumber ParseNumber(byte[] b)
        {
            JsonNumber num = new JsonNumber();
            var func = GetNumberStrategy(num);
            bool noError = true;
            for (int i = 0; i < b.Length && noError != false; i++)
            {
                noError = func(b[i]);
            }
            return num;
        }

        public JsonNumber ParseNumber(string str)
        {
            return ParseNumber(Encoding.UTF8.GetBytes(str));
        }

        public JsonBoolean ParseBoolean(byte[] b)
        {
            JsonBoolean bl = new JsonBoolean();
            var func = GetBooleanStrategy(bl);
            bool noError = true;
            for (int i = 0; i < b.Length && noError != false; i++)
            {
                noError = func(b[i]);
            }
            return bl;
        }

        public JsonBoolean ParseBoolean(string str)
        {
            return ParseBoolean(Encoding.UTF8.GetBytes(str));
        }

        /// <summary>
        /// Only checks the bytes against null; the JsonNull returned is new and the same for any
        /// valid input.
        /// </summary>
        public JsonNull ParseNull(byte[] b)
        {
            JsonNull bl = new JsonNull();
            var func = expect("null");
            bool noError = true;
            for (int i = 0; i < b.Length && noError != false; i++)
            {
                noError = func(b[i]);
            }
            return bl;
        }

        public JsonNull ParseNull(string str)
        {
            return ParseNull(Encoding.UTF8.GetBytes(str));
        }

    }
}
