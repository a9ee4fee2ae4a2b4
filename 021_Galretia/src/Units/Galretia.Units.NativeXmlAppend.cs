/*
 * Inserts a serialized XML node into an existing file at an offset found by scanning backwards
 * from the end. XmlAppendToExistingFile opens the file, XmlScanNodeFromEnd counts closing element
 * tags from the end to find the offset, and StreamInsertString shifts the remaining bytes to make
 * room. The scan steps back with ScanBackwards, classifies each '>' with ReverseReadCloseTag and
 * skips to its start delimiter with ReverseReadFromStreamUntil, all against the reversed table
 * cTags.
 */
using System;

namespace GalreTia.Units {
    public sealed class NativeXmlAppend     {
        /// <summary>
        /// Close and start delimiter pairs are written reversed so they match in the order
        /// characters are read backwards; index 3 is the plain element tag.
        /// </summary>
        internal static readonly TTagDelimiters[] cTags;
        static NativeXmlAppend()     {
            TTagDelimiters[] tags;

            tags = new TTagDelimiters[4];
			var C=new TTagDelimiters();
			C.FClose = ">]]";
			C.FStart = "[ATADC[!<";
			tags[0] = C;
			var A=new TTagDelimiters();
			A.FClose = ">--";
			A.FStart = "--!<";
			tags[1] = A;
			var B=new TTagDelimiters();
			B.FClose = ">?";
			B.FStart = "?<";
			tags[2] = B;
			var B1=new TTagDelimiters();
			B1.FClose = ">";
			B1.FStart = "<";
			tags[3] = B1;
            GalreTia.Units.NativeXmlAppend.cTags = tags;
            GalreTia.Units.NativeXmlAppend.Initialize();
        }
        /// <summary>
        /// Leaves the position in front of the character it returns, so repeated calls walk
        /// backwards; throws instead of reading before offset 0.
        /// </summary>
        internal static char ScanBackwards(Borland.Vcl.TStream S) {
            var A=new char();
            if (S.Position == 0) {
                throw new Exception("Reverse read past beginning of stream");
            }
            S.Seek(-1, Borland.Vcl.TSeekOrigin.soCurrent);
            S.Read(ref A, 1);
            S.Seek(-1, Borland.Vcl.TSeekOrigin.soCurrent);
            return A;
        }
        /// <summary>
        /// Expects the '&gt;' to be already read. It keeps reading back while some close delimiter
        /// still matches at index I-1 (first index 1, the character before '&gt;'), keeping the
        /// last matching index. For '&lt;/a&gt;' the 'a' matches none, so the result is 3. Seek(1)
        /// restores the unmatched character.
        /// </summary>
        internal static int ReverseReadCloseTag(Borland.Vcl.TStream S) {
            int Result;
            int I;
            bool Stop;
            char C;
            Result = 3;
            I = 1;
            do {
                Stop = false;
				I++;
                C =GalreTia.Units.NativeXmlAppend.ScanBackwards(S);
                for (var Z = 3;Z >= 0; Z--)
                {
                    if ((GalreTia.Units.NativeXmlAppend.cTags[Z].FClose ?? string.Empty).Length >= I && GalreTia.Units.NativeXmlAppend.cTags[Z].FClose[I - 1] == C) {
                        Stop = true;
                        Result = Z;
                        break;
                    }
                }
            } while (Stop);
            S.Seek(1, Borland.Vcl.TSeekOrigin.soCurrent);
            return Result;
        }
        /// <summary>
        /// Reads back until the reversed ASearch has matched in full, restarting the match on any
        /// mismatch, then strips the delimiter from the front of AValue; for '&lt;/a&gt;' with
        /// ASearch '&lt;', AValue becomes '/a'.
        /// </summary>
        internal static void ReverseReadFromStreamUntil(Borland.Vcl.TStream S, string ASearch, ref string AValue) {
            int I;
            char C;
            I = 1;
			AValue = "";
            while (I <= (ASearch ?? string.Empty).Length) {
                C =GalreTia.Units.NativeXmlAppend.ScanBackwards(S);
				AValue = C.ToString() + AValue;
                if (ASearch[I - 1] == C) {
					I++;
                } else {
                    I = 1;
                }
            }
            AValue = AValue.Substring((ASearch ?? string.Empty).Length);
        }
        /// <summary>
        /// Returns the offset just before the start of the ALevel-th closing element tag from the
        /// end; ALevel 0 or less returns the file size. In
        /// '&lt;r&gt;&lt;a&gt;x&lt;/a&gt;&lt;/r&gt;', level 1 gives the offset of '&lt;/r&gt;' and
        /// level 2 that of '&lt;/a&gt;'. Other delimiter kinds are skipped without counting, and an
        /// element tag not starting with '/' throws.
        /// </summary>
        internal static int XmlScanNodeFromEnd(Borland.Vcl.TStream S, int ALevel) {
            int Result;
            char C;
            int K;
            string tag = null;
            S.Seek(0, Borland.Vcl.TSeekOrigin.soEnd);
            if (ALevel > 0) {
                do {
                    C =GalreTia.Units.NativeXmlAppend.ScanBackwards(S);
                    if (C == '>') {
                        K = GalreTia.Units.NativeXmlAppend.ReverseReadCloseTag(S);
						GalreTia.Units.NativeXmlAppend.ReverseReadFromStreamUntil(S, GalreTia.Units.NativeXmlAppend.cTags[K].FStart, ref tag);
                        if (K == 3) {
                            if ((tag ?? string.Empty).Length > 0 && tag[0] == '/') {
								ALevel--;
                            } else {
                                throw new Exception("Level cannot be found");
                            }
                        }
                    }
                } while (ALevel != 0);
            }
            Result = (int)(S.Position);
            return Result;
        }
		
        /// <summary>
        /// Writes Value at APos and moves the old tail after it, growing the stream. For a 100-byte
        /// stream, APos 90 and a 20-character Value, the buffer holds 30 bytes and the stream ends
        /// at 120. An empty Value does nothing.
        /// </summary>
        internal static void StreamInsertString(Borland.Vcl.TStream S, int APos, string Value) {
            Borland.Vcl.TMemoryStream MSS;

            if ((Value ?? string.Empty).Length != 0) {

                S.Position = APos;
                int diff = (int)(S.Size - S.Position);
				MSS=new Borland.Vcl.TMemoryStream();
                try {
                    MSS.SetSize(diff + (Value ?? string.Empty).Length * 1);
                    MSS.Write(Value[0], (Value ?? string.Empty).Length * 1);
                    if (diff > 0) {
                        MSS.CopyFrom(S, diff);
                    }
                    MSS.Position = 0;
                    S.Position = APos;
                    S.CopyFrom(MSS, MSS.Size);
                    } finally
                    {
                    MSS.Free();
                } // try
            }
        }

        public static void XmlAppendToExistingFile(string AFilename, TXmlNode ANode, int ALevel) {
            Borland.Vcl.TStream S;
            int pos;
            string content;
            // Opened with write sharing denied; the finally block closes the file even when the
            // scan throws.
            S =new Borland.Vcl.TFileStream (AFilename, 
                Borland.Vcl.Units.SysUtils.fmOpenReadWrite

            | Borland.Vcl.Units.SysUtils.fmShareDenyWrite);
            try {
                pos =GalreTia.Units.NativeXmlAppend.XmlScanNodeFromEnd(S, ALevel);
                content =
				ANode.WriteToString();
				
				GalreTia.Units.NativeXmlAppend.StreamInsertString(S, pos, content);
            } finally
            {
                S.Free();
            } // try
        }
        public static void Initialize() {
        }
    }
} // GalreTia.Units
// Galretia.Units.NativeXmlAppend.cs
