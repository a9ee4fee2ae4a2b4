/*
 * Builds and evaluates a small text language that describes section geometry as SVG-like path
 * commands whose numbers are bracketed expressions. The builder methods, such as Sum, Multiply and
 * GetMoveInstruction, only join text: operators, function calls like "Cos(T)" and "[...]" groups.
 * ProcessGeometryInstructions reads such lines back. "[name]=[...]" lines become Dimension entries
 * in order; every other line has each bracketed expression evaluated against those dimensions, its
 * brackets stripped, and the result parsed into commands on a RegionInstruction. Evaluation runs
 * from GetPolynomialValue through function-call substitution, then terms split at + and -, then
 * factors split at * and /, and ends at numbers, dimension names or PI. The dimensions list is
 * shared and grows during evaluation, since each evaluated function call appends an entry.
 */
namespace GalreTia.UBSM.Tools.UserDefinedSection {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;
    //INTERNAL USE:
    using GalreTia.Math.LinAlg;
    using Convert = System.Convert;

    /// <summary>
    /// Holds no mutable state; apart from read-only constants, every method works only on its
    /// arguments and on the dimensions list passed in.
    /// </summary>
    public static class UserDefinedSectionTools {
        //STATIC PROPERTIES:
        static private readonly string _OPENING_STR = "@";
        /// <summary>
        /// Factor name that GetPolynomialTermValue reads as Math.PI, compared with exact case, and
        /// only when no dimension matches the name first.
        /// </summary>
        static private readonly string _PI_STR = "PI";
        /// <summary>
        /// Function names as they must appear in expressions; the search is case-sensitive, so
        /// "sin(x)" is not substituted as a call.
        /// </summary>
        static private readonly string _SIN = "Sin";
        static private readonly string _COS = "Cos";
        static private readonly string _TAN = "Tan";
        static private readonly string _ASIN = "Asin";
        static private readonly string _ACOS = "Acos";
        static private readonly string _ATAN = "Atan";
        static private readonly string _SQRT = "Sqrt";
        static private readonly string _MOD = "Mod";
        /// <summary>
        /// Prefix of the synthetic dimension names that replace evaluated function calls; the
        /// current list count is appended, e.g. "#FUNC7".
        /// </summary>
        static private readonly string _FUNCTION_PREFIX = "#FUNC";
        static private readonly char _FUNC_START = '(';
        static private readonly char _FUNC_END = ')';
        static private readonly char _ADD = '+';
        static private readonly char _SUBTRACT = '-';
        static private readonly char _MULTIPLY = '*';
        static private readonly char _DIVIDE = '/';
        /// <summary>
        /// Separates the two arguments of Mod, e.g. "Mod(7;3)".
        /// </summary>
        static private readonly char _TUPLE = ';';
        /// <summary>
        /// Splits a line at '='; a line with exactly two non-empty parts counts as a variable
        /// definition.
        /// </summary>
        static private readonly char[] _VARIABLE_SEPARATOR = new char[] { '=' };
        /// <summary>
        /// Terms are split first and factors within each term second, which gives * and /
        /// precedence over + and -; parentheses only delimit function arguments and do not group.
        /// </summary>
        static private readonly char[] _POLYNOMIAL_SEPARATOR = new char[] { _ADD, _SUBTRACT };
        static private readonly char[] _FACTORS_SEPARATOR = new char[] { _MULTIPLY, _DIVIDE };
        static private readonly char[] _TUPLE_SEPARATOR = new char[] { _TUPLE };
        /// <summary>
        /// Captures the text between each '[' and the next ']' without the brackets; it is lazy, so
        /// "[a]+[b]" yields "a" and "b".
        /// </summary>
        static private readonly Regex _REX_VARIABLE_MATCHING = new Regex(@"(?<=\[).+?(?=\])");
        /// <summary>
        /// Zero-width split before every ASCII letter except E and e, so each path command starts a
        /// token while an exponent such as 1e3 stays inside its number; e.g. "M 0,0L 5,0" gives "",
        /// "M 0,0" and "L 5,0".
        /// </summary>
        static private readonly Regex _REX_PATH_CMD_SPLIT = new Regex(@"(?=[A-DF-Za-df-z])");

        /// <summary>
        /// The numeric order of these values is the order in which GetAllSupportedFunctions lists
        /// them, and so the order of substitution.
        /// </summary>
        private enum Function {
            SIN = 0,
            COS = 1,
            TAN = 2,
            ASIN = 3,
            ACOS = 4,
            ATAN = 5,
            SQRT = 6,
            MOD = 7
        }

        /// <summary>
        /// Splits at ';' and drops empty parts; null gives an empty array.
        /// </summary>
        private static string[] GetTupleTokens(string text)
        {
            string txt = text ?? string.Empty;
            return txt.Split(_TUPLE_SEPARATOR, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Maps a Function to the name searched for in expressions; an undefined value gives an
        /// empty string.
        /// </summary>
        private static string GetFunctionText(Function function)
        {
            switch (function)
            {
                case Function.SIN:
                    return _SIN;
                case Function.COS:
                    return _COS;
                case Function.TAN:
                    return _TAN;
                case Function.ASIN:
                    return _ASIN;
                case Function.ACOS:
                    return _ACOS;
                case Function.ATAN:
                    return _ATAN;
                case Function.SQRT:
                    return _SQRT;
                case Function.MOD:
                    return _MOD;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds call text such as "Cos(T)"; the argument is inserted exactly as given.
        /// </summary>
        private static string GetFunctionText(Function function, string functionValueStr)
        {
            string functionStr = GetFunctionText(function);
            return string.Concat(functionStr, _FUNC_START, functionValueStr, _FUNC_END);
        }

        /// <summary>
        /// Evaluates a Mod argument "a;b" as a % b with C# remainder rules: the sign follows the
        /// dividend, e.g. "-7;3" gives -1, and a zero divisor gives NaN. Each side may use the full
        /// expression language. Any number of parts other than two gives 0.
        /// </summary>
        private static double GetModulusValue(string modulusExpression, ref List<Dimension> dimensions)
        {
            string[] tokens = GetTupleTokens(modulusExpression);

            if (tokens.Length == 2)
            {
                double dividend = GetPolynomialValue(tokens[0], ref dimensions);
                double divisor = GetPolynomialValue(tokens[1], ref dimensions);

                return dividend % divisor;
            }

            return 0;
        }

        /// <summary>
        /// Replaces each call of one function, left to right, with a new dimension holding its
        /// value. Example with 3 entries in dimensions: "2*Sin(PI/2)" evaluates "PI/2" to about
        /// 1.5708, adds "#FUNC3" = 1.0, and leaves "2*#FUNC3". Only the name enters the text, so
        /// the value's own sign or exponent never meets the +, -, * or / splitting.
        /// </summary>
        private static void AdjustPolynomialByFunction(Function function, ref List<Dimension> dimensions, ref string trimedPolynomialString)
        {
            string functionStr = GetFunctionText(function);
            int idt;
            string poly = trimedPolynomialString;

            // Each pass searches from the start again; the replaced call no longer contains the
            // name, so the loop advances. It stops at the first occurrence that is not followed by
            // '(' or has no matching ')', and leaves the text from there as it is.
            while ((idt = poly.IndexOf(functionStr)) >= 0)
            {
                int idt_start = idt + functionStr.Length;
                if (poly[idt_start] != _FUNC_START)
                    break;

                // Takes the ')' that matches the opening, so a nested call like Sin(Cos(x)) keeps
                // its whole argument.
                int idt_end = -1;
                // Depth counts from the '(' at idt_start, so idt_end is set only at the ')' that
                // brings depth back to zero; if none does, idt_end stays -1.
                for (int n = idt_start, depth = 0; n < poly.Length && idt_end < 0; n++)
                {
                    if (poly[n] == _FUNC_START)
                        depth++;
                    else if (poly[n] == _FUNC_END && --depth == 0)
                        idt_end = n;
                }

                if (idt_end > idt_start)
                {
                    // The argument excludes both parentheses. It is evaluated by
                    // GetPolynomialValue recursively, so calls nested inside it are substituted
                    // first and add their own synthetic dimensions.
                    string funcValueName = (poly.Substring(idt_start + 1, idt_end - 1 - idt_start));
                    double value;
                    try
                    {
                        // Angles are in radians, as Math.Sin and the others expect; out-of-domain
                        // input such as Asin(2) or Sqrt(-1) yields NaN and does not reach the
                        // catch.
                        switch (function)
                        {
                            case Function.SIN:
                                value = GetPolynomialValue(funcValueName, ref dimensions);
                                value = Math.Sin(value);
                                break;
                            case Function.COS:
                                value = GetPolynomialValue(funcValueName, ref dimensions);
                                value = Math.Cos(value);
                                break;
                            case Function.TAN:
                                value = GetPolynomialValue(funcValueName, ref dimensions);
                                value = Math.Tan(value);
                                break;
                            case Function.ASIN:
                                value = GetPolynomialValue(funcValueName, ref dimensions);
                                value = Math.Asin(value);
                                break;
                            case Function.ACOS:
                                value = GetPolynomialValue(funcValueName, ref dimensions);
                                value = Math.Acos(value);
                                break;
                            case Function.ATAN:
                                value = GetPolynomialValue(funcValueName, ref dimensions);
                                value = Math.Atan(value);
                                break;
                            case Function.SQRT:
                                value = GetPolynomialValue(funcValueName, ref dimensions);
                                value = Math.Sqrt(value);
                                break;
                            case Function.MOD:
                                value = GetModulusValue(funcValueName, ref dimensions);
                                break;
                            default:
                                value = 0.0;
                                break;
                        }
                    }
                    catch
                    {
                        // Any exception while evaluating the argument makes this call's value 0
                        // instead of ending the whole evaluation.
                        value = 0.0;
                    }

                    // The name uses the count taken after the argument was evaluated, so nested
                    // calls get lower numbers, and names stay distinct while the list only grows.
                    funcValueName = string.Concat(_FUNCTION_PREFIX, dimensions.Count);
                    dimensions.Add(new Dimension(funcValueName, value));

                    // Keeps the text before the function name, then the synthetic name, then the
                    // text after the matching ')'.
                    poly = poly.Substring(0, idt) + funcValueName + poly.Substring(idt_end + 1);
                }
                else
                {
                    break;
                }
            }

            trimedPolynomialString = poly;
        }

        /// <summary>
        /// Enum.GetValues returns the values sorted by numeric value, so the list runs from SIN to
        /// MOD.
        /// </summary>
        private static List<Function> GetAllSupportedFunctions()
        {
            List<Function> list;

            Array valuesArray = Enum.GetValues(typeof(Function));
            int count = valuesArray.Length;
            list = new List<Function>(count);
            for (int n = 0; n < count; n++)
            {
                list.Add((Function)valuesArray.GetValue(n));
            }

            return list;
        }

        /// <summary>
        /// Functions are substituted in enum order. Names are found case-sensitively, so "Sin" is
        /// not found inside "Asin", nor "Cos" and "Tan" inside "Acos" and "Atan".
        /// </summary>
        private static void AdjustPolynomialByAllSupportedFunctions(ref List<Dimension> dimensions, ref string trimedPolynomialString)
        {
            List<UserDefinedSectionTools.Function> allSupportedFunctions = GetAllSupportedFunctions();

            // A call nested inside another function's argument may be substituted by an earlier
            // pass at this level; in "Cos(Sin(x))" the Sin pass runs first, so the Cos argument
            // becomes a synthetic name.
            foreach(Function function in allSupportedFunctions)
            {
                AdjustPolynomialByFunction(function, ref dimensions, ref trimedPolynomialString);
            }

            allSupportedFunctions.Clear();
            allSupportedFunctions = null;
        }

        private static List<KeyValuePair<bool, string>> GetItemsForPolynomial(char positiveOperation, char[] separator, ref string textToBeProcessed)
        {
            List<KeyValuePair<bool, string>> items = new List<KeyValuePair<bool, string>>();
            string text;
            bool needsPlus = true;
            int idt;

            while ((idt = textToBeProcessed.IndexOfAny(separator)) >= 0)
            {
                char currSeparator = textToBeProcessed[idt];

                if (idt > 0)
                {
                    text = textToBeProcessed.Substring(0, idt);
                    items.Add(new KeyValuePair<bool, string>(needsPlus, text.Trim()));
                }

                // A separator as the last character would leave no text to process, so the items
                // are complete there.
                if (idt >= textToBeProcessed.Length - 1)
                    return items;

                textToBeProcessed = textToBeProcessed.Substring(idt + 1).Trim();
                needsPlus = (currSeparator == positiveOperation);
            }

            // The remainder after the last separator is added even when it is empty, e.g. for "3+
            // "; an empty term evaluates to 0.
            items.Add(new KeyValuePair<bool, string>(needsPlus, textToBeProcessed));

            return items;
        }

        /// <summary>
        /// Function calls are substituted first because their arguments contain + and - that must
        /// not split the terms at this level.
        /// </summary>
        private static List<KeyValuePair<bool, string>> GetPolynomialTerms(string polynomialString, ref List<Dimension> dimensions)
        {
            string process = polynomialString.Trim();

            AdjustPolynomialByAllSupportedFunctions(ref dimensions, ref process);

            return GetItemsForPolynomial(_ADD, _POLYNOMIAL_SEPARATOR, ref process);
        }

        /// <summary>
        /// Multiplies and divides the factors left to right, starting from 1.0. Each factor is read
        /// as a number; failing that, as the first dimension EqualName accepts; failing that, as
        /// PI; otherwise as 0. Example with dimension B = 4: "3*B/2" gives 1·3·4/2 = 6. An unknown
        /// name gives 0, so the term becomes 0 if it multiplies and ±Infinity or NaN if it divides;
        /// a null or empty term gives 0.
        /// </summary>
        private static double GetPolynomialTermValue(string polynomialTermString, List<Dimension> dimensions)
        {
            double value = 0.0;

            if (!string.IsNullOrEmpty(polynomialTermString) && dimensions != null)
            {
                // Spaces are removed so that "2 * W" splits into "2" and "W".
                string process = polynomialTermString.Replace(" ", ""); //NO SPACES
                List<KeyValuePair<bool, string>> factors = GetItemsForPolynomial(_MULTIPLY, _FACTORS_SEPARATOR, ref process);
                double result = 1.0;
                foreach (KeyValuePair<bool, string> factorPair in factors)
                {
                    double numeric;
                    if (!TryGetValue(factorPair.Value, out numeric))
                    {
                        // Dimensions are searched before PI, so a dimension that EqualName matches
                        // with "PI" takes precedence. FindIndex returns the first match, so an
                        // earlier entry with a repeated name wins.
                        int idt = dimensions.FindIndex(delegate(Dimension d) { return d.EqualName(factorPair.Value); });
                        if (idt >= 0)
                        {
                            numeric = dimensions[idt].Value;
                        }
                        else
                        {
                            if (factorPair.Value == _PI_STR)
                            {
                                numeric = Math.PI;
                            }
                            else
                            {
                                numeric = 0.0;
                            }
                        }
                    }

                    // Key is true for the first factor and for factors after '*', false for
                    // factors after '/'.
                    if (factorPair.Key)
                    {
                        result *= numeric;
                    }
                    else
                    {
                        result /= numeric;
                    }
                }
                value = result;

                factors.Clear();
                factors = null;
            }

            return value;
        }

        /// <summary>
        /// Evaluates an expression; null or empty text, or a null list, gives 0. Example:
        /// "3+2*4-PI" becomes the terms (true,"3"), (true,"2*4"), (false,"PI"), so 3 + 8 − 3.14159
        /// ≈ 7.858. The list grows by one entry per function call evaluated.
        /// </summary>
        private static double GetPolynomialValue(string polynomialString, ref List<Dimension> dimensions)
        {
            double value = 0.0;

            if (!string.IsNullOrEmpty(polynomialString) && dimensions != null)
            {
                List<KeyValuePair<bool, string>> items = GetPolynomialTerms(polynomialString, ref dimensions);

                foreach (KeyValuePair<bool, string> item in items)
                {
                    double itemValue = GetPolynomialTermValue(item.Value, dimensions);

                    if (item.Key)
                    {
                        value += itemValue;
                    }
                    else
                    {
                        value -= itemValue;
                    }
                }
                items.Clear();
                items = null;
            }
            return value;
        }

        /// <summary>
        /// Works in two passes. First, each non-null line that splits at '=' into exactly two
        /// non-empty parts becomes a candidate variable, and every other line becomes an
        /// instruction. Second, candidates are evaluated in input order and appended to dimensions,
        /// so a definition can use names defined above it but not below. Instructions are evaluated
        /// last, after all variables exist.
        /// </summary>
        internal static void ProcessGeometryInstructions(List<string> geometryInstructions, ref List<Dimension> dimensions, ref List<RegionInstruction> instructions)
        {
            // Any exception ends processing silently; dimensions and instructions keep whatever
            // was added before it, and a null geometryInstructions adds nothing.
            try
            {
                string txt;
                string varName;
                string[] tokens;
                List<string> instructionStrings = new List<string>();
                List<KeyValuePair<string, string>> potentialVariables = new List<KeyValuePair<string, string>>();
                bool adding;

                KeyValuePair<string, string> variable;
                for (int n = 0; n < geometryInstructions.Count; n++)
                {
                    txt = geometryInstructions[n];

                    if(txt != null)
                    { 
                        // "[W]=[2*A]" gives two parts, and so does "[W]==[A]" because empty parts
                        // are dropped; "a=b=c" and lines without '=' go to the instructions.
                        tokens = txt.Split(_VARIABLE_SEPARATOR, StringSplitOptions.RemoveEmptyEntries);
                        if (tokens.Length == 2)
                        {
                            variable = new KeyValuePair<string, string>(tokens[0].Trim(), tokens[1].Trim());
                            potentialVariables.Add(variable);
                        }
                        else
                        {
                            instructionStrings.Add(txt);
                        }
                    }
                }

                MatchCollection mtc;
                Match mtch;
                string varResult;
                double varValue;
                int start;
                int idt;
                double d;

                for (int n = 0; n < potentialVariables.Count; n++)
                {
                    variable = potentialVariables[n];

                    mtc = _REX_VARIABLE_MATCHING.Matches(variable.Key); //like X... or W...

                    // The name part must hold exactly one bracketed group; otherwise the candidate
                    // is dropped, becoming neither a dimension nor an instruction.
                    if (mtc.Count == 1)
                    {
                        varName = mtc[0].Value;
                        varResult = variable.Value; //like 3+M*4.5-PI+[...]

                        // Each bracketed group of the definition is evaluated on its own and added
                        // or subtracted; text outside the brackets is ignored, except for a '-'
                        // directly before a '['. Example: "[2*A]-[B]" with A = 3 and B = 1 gives 6
                        // − 1 = 5. A definition with no group adds no dimension.
                        mtc = _REX_VARIABLE_MATCHING.Matches(varResult); //like ...5.5+8/5...

                        if(mtc.Count > 0)
                        {
                            varValue = 0.0;
                            start = idt = 0;
                            for (int m = 0; m < mtc.Count; m++)
                            {

                                d = 0.0;

                                // start lies past the previous group, so this finds the '['
                                // opening the m-th match; a '[' at index 0 has no sign before it
                                // and is added.
                                idt = varResult.IndexOf('[', start);
                                
                                if(idt > 0 && varResult[idt-1] == _SUBTRACT)
                                    adding = false;
                                else
                                    adding = true;

                                mtch = mtc[m];
                                txt = mtch.Value;

                                d = GetPolynomialValue(txt, ref dimensions);

                                if(adding)
                                    varValue += d;
                                else
                                    varValue -= d;

                                // Moves start to this group's ']' so that the next search finds
                                // the following '['.
                                start = idt + txt.Length + 1;

                            }

                            Dimension dim = new Dimension(varName, varValue);
                            dimensions.Add(dim);
                        }
                    }
                }

                // Instructions see every variable, wherever it was defined among the lines.
                AddInstructions(instructionStrings, dimensions, ref instructions);

                instructionStrings.Clear();
                instructionStrings = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Parses with the invariant culture, so '.' is the decimal point and ',' a thousands
        /// separator. Signs may lead or trail, and exponents are allowed unless allowExponent is
        /// false. Examples: "2.5" gives 2.5, "1e3" gives 1000, and "5-" gives −5. Null gives false.
        /// </summary>
        private static bool TryGetValue(string text, out double value, bool allowExponent = true)
        {
            string t = text != null ? text.Trim() : string.Empty;

            NumberStyles ns = allowExponent ? (NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent) :
                                                (NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands);

            return Double.TryParse(t, ns, NumberFormatInfo.InvariantInfo, out value);
        }

        /// <summary>
        /// The invariant culture makes the text use '.' as the decimal point in any current
        /// culture, so TryGetValue can read it back.
        /// </summary>
        internal static string GetValueString(double value)
        {
            return value.ToString(NumberFormatInfo.InvariantInfo);
        }

        internal static string GetValueString(double value, uint decimalPlaces)
        {
            // Fixed-point with the given number of decimals, e.g. 1.23456 with 2 gives "1.23".
            return value.ToString("F" + decimalPlaces.ToString(), NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Reads the numbers after a command letter; commas and spaces both act as separators, and
        /// empty parts are dropped. Example: " 10, -5 " gives [10, −5]. If any part fails to parse,
        /// the whole list is emptied, so the command's value-count check fails and the command is
        /// skipped.
        /// </summary>
        private static List<double> ParsedValues(string pathCommandString)
        {
            List<double> parsedValues = new List<double>();

            if (pathCommandString != null)
            {
                string txt = pathCommandString.Trim();
                txt = txt.Replace(",", ";");
                txt = txt.Replace(" ", ";");
                string[] tokens = GetTupleTokens(txt);

                double d;
                foreach (string t in tokens)
                {
                    if (TryGetValue(t, out d))
                    {
                        parsedValues.Add(d);
                    }
                    else
                    {
                        parsedValues.Clear();
                        break;
                    }
                }
            }

            return parsedValues;
        }

        /// <summary>
        /// Turns one substituted instruction into a RegionInstruction and appends it, even when
        /// none of its commands is accepted. An upper-case command letter means absolute
        /// coordinates and a lower-case one relative. A command is passed on only with exactly the
        /// number of values it needs; other counts and unknown letters are ignored.
        /// </summary>
        private static void AddInstructionFromInstructionWithValues(string instructionWithValues, bool isSolidOtherwiseOpening, ref List<RegionInstruction> instructions)
        {
            RegionInstruction instruction = new RegionInstruction(instructionWithValues, isSolidOtherwiseOpening);

            string[] tokens = _REX_PATH_CMD_SPLIT.Split(instructionWithValues);
            string pathCommand;
            string cmd;
            char cmdChar;
            bool useAbsoluteCoord;

            List<double> values;

            for (int n = 0; n < tokens.Length; n++)
            {
                pathCommand = tokens[n];
                if (string.IsNullOrEmpty(pathCommand))
                    continue;

                pathCommand = pathCommand.Trim();
                if (pathCommand.Length == 0)
                    continue;


                cmdChar = pathCommand[0];
                useAbsoluteCoord = Char.IsUpper(cmdChar);
                cmd = pathCommand.Substring(1);
                values = ParsedValues(cmd);

                switch (cmdChar)
                {
                    case 'A': //ELLIPTICAL ARC
                    case 'a':
                        // The seven values are x radius, y radius, rotation, large-arc flag, sweep
                        // flag, and end point x and y, the order GetEllipticalArcInstruction
                        // writes them in. Convert.ToInt32 rounds each flag to the nearest integer,
                        // with halves going to even.
                        if(values.Count == 7)
                            instruction.AddEllipticalArcPathCommand(useAbsoluteCoord, values[0], values[1], values[2], Convert.ToInt32(values[3]), Convert.ToInt32(values[4]), new Vector2(values[5], values[6]));
                        break;
                    case 'C': //CUBIC BEZIER
                    case 'c':
                        if (values.Count == 6)
                            instruction.AddCubicBezierCurvePathCommand(useAbsoluteCoord, new Vector2(values[0], values[1]), new Vector2(values[2], values[3]), new Vector2(values[4], values[5]));
                        break;
                    case 'H': //HORIZONTAL LINE
                    case 'h':
                        if (values.Count == 1)
                            instruction.AddHorizontalLinePathCommand(useAbsoluteCoord, values[0]);
                        break;
                    case 'K':
                    // Thickness is not a path command: K and k act the same, and the absolute flag
                    // is not used.
                    case 'k': //SET THICKNESS
                        if (values.Count == 1)
                            instruction.SetThickness(values[0]);
                        break;
                    case 'L': //LINE TO
                    case 'l':
                        if (values.Count == 2)
                            instruction.AddLinePathCommand(useAbsoluteCoord, new Vector2(values[0], values[1]));
                        break;
                    case 'M': //MOVE TO
                    case 'm':
                        if (values.Count == 2)
                            instruction.AddMovePathCommand(useAbsoluteCoord, new Vector2(values[0], values[1]));
                        break;
                    case 'Q': //QUADRATIC BEZIER
                    case 'q':
                        if (values.Count == 4)
                            instruction.AddQuadraticBezierCurvePathCommand(useAbsoluteCoord, new Vector2(values[0], values[1]), new Vector2(values[2], values[3]));
                        break;
                    case 'S': //SMOOTH CUBIC BEZIER
                    case 's':
                        if (values.Count == 4)
                            instruction.AddSmoothCubicBezierCurvePathCommand(useAbsoluteCoord, new Vector2(values[0], values[1]), new Vector2(values[2], values[3]));
                        break;
                    case 'T': //SMOOTH QUADRATIC BEZIER
                    case 't':
                        if (values.Count == 4)
                            instruction.AddSmoothQuadraticBezierCurvePathCommand(useAbsoluteCoord, new Vector2(values[0], values[1]), new Vector2(values[2], values[3]));
                        break;
                    case 'V': //VERTICAL LINE
                    case 'v':
                        if (values.Count == 1)
                            instruction.AddVerticalLinePathCommand(useAbsoluteCoord, values[0]);
                        break;
                    case 'Z': //CLOSE LINE
                    case 'z':
                        // Takes no values; any written after the letter are parsed but not
                        // checked.
                        instruction.AddClosePathCommand(useAbsoluteCoord);
                        break;
                }
            }

            instructions.Add(instruction);
        }


        /// <summary>
        /// For each line, leading whitespace is trimmed and a leading "@" marks an opening and is
        /// removed. Each bracketed expression is then replaced by its value, the brackets are
        /// stripped, and the text is parsed into commands. Example with A = 2 and B = 3: "M
        /// [A],[B]" becomes "M [2],[3]" and then "M 2,3". Nothing happens if any argument is null.
        /// </summary>
        private static void AddInstructions(List<string> instructionStrings, List<Dimension> dimensions, ref List<RegionInstruction> instructions)
        {
            if (instructionStrings != null && dimensions != null && instructions != null)
            {
                string instruction;
                string potentialString;
                MatchCollection mtc;
                Match mtch;
                bool isSolidOtherwiseOpening;
                double d;
                int idt;
                for (int n = 0; n < instructionStrings.Count; n++)
                {
                    instruction = instructionStrings[n];

                    if (instruction != null)
                    {
                        instruction = instruction.TrimStart();

                        isSolidOtherwiseOpening = !instruction.StartsWith(_OPENING_STR);
                        if (!isSolidOtherwiseOpening)
                        {
                            instruction = instruction.Remove(0, _OPENING_STR.Length);
                        }

                        potentialString = instruction;

                        mtc = _REX_VARIABLE_MATCHING.Matches(instruction);
                        for (int m = 0; m < mtc.Count; m++)
                        {
                            mtch = mtc[m];

                            // Evaluation may append synthetic function dimensions to the shared
                            // list.
                            d = GetPolynomialValue(mtch.Value, ref dimensions);

                            // Replaces the first remaining bracketed occurrence, so a name such as
                            // H is not taken for the command letter H. Repeated identical groups
                            // are therefore substituted in order, one per match.
                            idt = potentialString.IndexOf("[" + mtch.Value + "]", 0) + 1;

                            // idt points just after the '[', so the value replaces only the group
                            // text, and both brackets stay until the Replace calls below.
                            potentialString = potentialString.Substring(0, idt) + GetValueString(d) + potentialString.Substring(idt + mtch.Value.Length);

                        }

                        potentialString = potentialString.Replace("[", "");
                        potentialString = potentialString.Replace("]", "");

                        AddInstructionFromInstructionWithValues(potentialString, isSolidOtherwiseOpening, ref instructions);
                    }
                }
            }
        }

        /// <summary>
        /// Sum, Substract, Multiply and Divide only join operands around one operator character
        /// without adding parentheses, so an operand containing + or - combines with its neighbours
        /// under the evaluator's precedence.
        /// </summary>
        internal static string Sum(string addend1, string addend2)
        {
            return addend1 + _ADD + addend2;
        }

        internal static string Substract(string minuend, string subtrahend)
        {
            return minuend + _SUBTRACT + subtrahend;
        }

        internal static string Multiply(string factor1, string factor2)
        {
            // For example, Multiply("a+b", "c") gives "a+b*c", which evaluates as a + b·c.
            return factor1 + _MULTIPLY + factor2;
        }

        internal static string Divide(string numerator, string denominator)
        {
            // For example, Divide("a", "b*c") gives "a/b*c", which evaluates left to right as (a /
            // b)·c.
            return numerator + _DIVIDE + denominator;
        }

        //VALUE FOR HALF SECTIONS:
        internal static string Half
        {
            get
            {
                // Invariant text of 0.5, usable as a factor in expressions.
                return UserDefinedSectionTools.GetValueString(0.5);
            }
        }
        internal static string Twice
        {
            get
            {
                return UserDefinedSectionTools.GetValueString(2.0);
            }
        }
        internal static string HalfOf(string factor)
        {
            // For example, HalfOf("W") gives "0.5*W".
            return Multiply(Half, factor);
        }
        internal static string TwiceOf(string factor)
        {
            return Multiply(Twice, factor);
        }

        //TRIANGLE RELATED:
        internal static void GetRadiusProjections(string radius, string angle, out string xProjection, out string yProjection)
        {
            // Polar to Cartesian as text: radius "R" and angle "T" give "R*Cos(T)" and "R*Sin(T)",
            // with the angle evaluated in radians.
            string cosString = GetFunctionText(Function.COS, angle);
            string sinString = GetFunctionText(Function.SIN, angle);

            xProjection = Multiply(radius, cosString);
            yProjection = Multiply(radius, sinString);
        }

        internal static string GetAtang(string numerator, string denominator)
        {
            // Builds "Atan(n/d)"; Math.Atan returns a value in (−π/2, π/2) and takes no quadrant
            // from the signs of n and d.
            string dividedString = Divide(numerator, denominator);
            return GetFunctionText(Function.ATAN, dividedString);
        }

        internal static string GetHypotenuseFromAdjacentSide(string adjacentSide, string angle)
        {
            // Builds "a/Cos(t)", the hypotenuse whose adjacent side is a at angle t.
            string cosString = GetCosine(angle);
            return Divide(adjacentSide, cosString);
        }

        internal static string GetCosine(string angle)
        {
            return GetFunctionText(Function.COS, angle);
        }

        internal static string GetSine(string angle)
        {
            return GetFunctionText(Function.SIN, angle);
        }

        internal static string GetModulus(string numerator, string denominator)
        {
            // Builds "Mod(n;d)", which GetModulusValue later evaluates as n % d.
            string excuteString = numerator + _TUPLE + denominator;
            return GetFunctionText(Function.MOD, excuteString);
        }

        internal static void GetMovedPoint(string x, string y, string offset, string angle, string xMovedName, string yMovedName, out Variable xMoved, out Variable yMoved)
        {
            // Builds x + offset·cos(angle) and y + offset·sin(angle), the point moved by offset
            // along the angle's direction; the given names become the "[name]=" parts of the
            // instruction strings.
            string cosString = GetFunctionText(Function.COS, angle);
            string sinString = GetFunctionText(Function.SIN, angle);

            xMoved = new Variable(xMovedName);
            xMoved.AddAddend(x);
            xMoved.AddAddend(Multiply(offset, cosString));

            yMoved = new Variable(yMovedName);
            yMoved.AddAddend(y);
            yMoved.AddAddend(Multiply(offset, sinString));
        }

        internal static void GetRotatedPoint(string x, string y, string angle, string xRotatedName, string yRotatedName, out Variable xRotated, out Variable yRotated)
        {
            // Standard rotation about the origin: x' = x·cos − y·sin and y' = x·sin + y·cos. The
            // subtraction is stored as a subtrahend, so the instruction reads
            // "[x*Cos(a)]-[y*Sin(a)]".
            string cosString = GetFunctionText(Function.COS, angle);
            string sinString = GetFunctionText(Function.SIN, angle);

            xRotated = new Variable(xRotatedName);
            xRotated.AddAddend(Multiply(x, cosString));
            xRotated.AddSubtrahend(Multiply(y, sinString));

            yRotated = new Variable(yRotatedName);
            yRotated.AddAddend(Multiply(x, sinString));
            yRotated.AddAddend(Multiply(y, cosString));
        }

        internal static Variable GetCircleCoordinate(string radius, string otherCoordinate, string variableName)
        {
            // Builds Sqrt(r·r − c·c), the other coordinate of a point on a circle of radius r
            // centred at the origin. Only the non-negative root is produced, and |c| > r gives NaN
            // when evaluated.
            string radiusSquared = Multiply(radius, radius);
            string otherCoordinateSquared = Multiply(otherCoordinate, otherCoordinate);
            string difference = Substract(radiusSquared, otherCoordinateSquared);
            string circleCoordinate = GetFunctionText(Function.SQRT, difference); //+/-

            Variable circleCoordVariable = new Variable(variableName);
            circleCoordVariable.AddAddend(circleCoordinate);

            return circleCoordVariable;
        }


        //INSTRUCTIONS STRING MANAGEMENT:
        internal static string GetTextEnclosedBySquareBrackets(string text)
        {
            // The brackets mark the text that ProcessGeometryInstructions and AddInstructions
            // evaluate.
            return string.Format("[{0}]", text);
        }

        private static string GetPointString(string x, string y)
        {
            // Coordinates are joined with ',', which ParsedValues treats like a space.
            return string.Format("{0},{1}", x, y);
        }

        /// <summary>
        /// Writes the signed terms in order, each bracketed by ValueItem.GetString; a sign precedes
        /// every term except a positive first one. Example: (true,[x]), (false,[y]) gives
        /// "[x]-[y]". This matches how ProcessGeometryInstructions reads a definition, where a '-'
        /// directly before '[' subtracts that group.
        /// </summary>
        private static string GetPolynomialString(List<KeyValuePair<bool, ValueItem>> polynomialTerms)
        {
            StringBuilder sb = new StringBuilder();
            if (polynomialTerms != null)
            {
                for (int n = 0; n < polynomialTerms.Count; n++)
                {
                    KeyValuePair<bool, ValueItem> term = polynomialTerms[n];
                    if ((n == 0 && !term.Key) || n > 0)
                    {
                        if (term.Key)
                        {
                            sb.Append(_ADD);
                        }
                        else
                        {
                            sb.Append(_SUBTRACT);
                        }
                    }
                    sb.Append(term.Value.GetString());
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gives "[name]=" followed by the polynomial, e.g. "[X1]=[x]+[2*Cos(t)]", the line form
        /// that ProcessGeometryInstructions turns into a dimension.
        /// </summary>
        internal static string GetVariableInstruction(string variableName, List<KeyValuePair<bool, ValueItem>> polynomialTerms)
        {
            ValueItem varName = new ValueItem(variableName);

            string equation = GetPolynomialString(polynomialTerms);

            StringBuilder sb;

            sb = new StringBuilder();
            sb.Append(varName.GetString());
            // Appending the char array adds its single '='.
            sb.Append(_VARIABLE_SEPARATOR);
            sb.Append(equation);

            return sb.ToString();
        }

        //PUBLIC INSTRUCTION FORMAT:
        public static string PI
        {
            // The evaluator reads this token as π only with this exact case.
            get
            {
                return _PI_STR;
            }
        }

        public static string GetThicknessInstruction(ValueItem thickness)
        {
            string str = "K";
            // Gives "K[t]"; no space is needed because ParsedValues trims the text after the
            // letter.
            return string.Format("{0}{1}", str, thickness.GetString());
        }

        public static string GetMoveInstruction(bool absoluteOtherwiseRelative, ValueItem xEndPoint, ValueItem yEndPoint)
        {
            string str;
            str = absoluteOtherwiseRelative ? "M" : "m";

            // Gives "M [x],[y]" or "m [x],[y]", which substitution turns into, e.g., "M 2,3".
            return string.Format("{0} {1}", str, GetPointString(xEndPoint.GetString(), yEndPoint.GetString()));
        }

        public static string GetLineInstruction(bool absoluteOtherwiseRelative, ValueItem xEndPoint, ValueItem yEndPoint)
        {
            string str;
            str = absoluteOtherwiseRelative ? "L" : "l";

            return string.Format("{0} {1}", str, GetPointString(xEndPoint.GetString(), yEndPoint.GetString()));
        }

        public static string GetHorizontalLineInstruction(bool absoluteOtherwiseRelative, ValueItem xCoordinate)
        {
            string str;
            str = absoluteOtherwiseRelative ? "H" : "h";

            // Writes a single value, the only count that H and V commands accept.
            return string.Format("{0} {1}", str, xCoordinate.GetString());
        }
        internal static string GetVerticalLineInstruction(bool absoluteOtherwiseRelative, ValueItem yCoordinate)
        {
            string str;
            str = absoluteOtherwiseRelative ? "V" : "v";

            return string.Format("{0} {1}", str, yCoordinate.GetString());
        }

        internal static string GetEllipticalArcInstruction(bool absoluteOtherwiseRelative, ValueItem xRadius, ValueItem yRadius, ValueItem rotationAngle, bool isLargeArc, bool sweepDirection, ValueItem xEndPoint, ValueItem yEndPoint)
        {
            string str;
            str = absoluteOtherwiseRelative ? "A" : "a";

            // Gives "A [rx],[ry] [rot] f1 f2 [x],[y]" with the flags as 0 or 1, seven values in
            // the order AddInstructionFromInstructionWithValues reads them. Example: "A [5],[5]
            // [0] 1 0 [10],[0]" becomes "A 5,5 0 1 0 10,0".
            return string.Format("{0} {1} {2} {3} {4} {5}", str, GetPointString(xRadius.GetString(), yRadius.GetString()), rotationAngle.GetString(), Convert.ToInt32(isLargeArc), Convert.ToInt32(sweepDirection), GetPointString(xEndPoint.GetString(), yEndPoint.GetString()));
        }

        internal static string GetCloseInstruction()
        {
            return "Z";
        }

        internal static string GetOpeningInstruction()
        {
            // Placed first on a line, this marks the whole line as an opening; AddInstructions
            // detects it and removes it.
            return _OPENING_STR;
        }

        //GENERAL PUBLIC:
        public static bool EqualNames(string name1, string name2)
        {
            // A null name never equals anything, not even another null; otherwise case is ignored
            // under the invariant culture, so "Width" equals "WIDTH".
            if (name1 == null || name2 == null)
                return false;

            return string.Equals(name1, name2, StringComparison.InvariantCultureIgnoreCase);
        }

    }
}
