/*
 * Turns a material name string into a fixed Guid, and adds object-style helper methods to the
 * partial class. GetGUID compares the supplied name against a long chain of exact string literals.
 * The first match selects either one of the public string constants declared here or an inline
 * GUID literal, and that text is parsed into a System.Guid. A name that matches nothing gives
 * Guid.Empty. The remaining methods are one-line forwards to TObjectHelper, passing either the
 * instance or the Self argument, and share no state with the lookup.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using TClass = Borland.Delphi.__na21253d601aa31a4612b438b;
using Borland.Delphi.System;
using Borland.Vcl;

using GalreTia;
using GalreTia.Units;
namespace GalreTia
{
    public partial class EMaterialGUIDS
    {
        /// <summary>
        /// These are public const strings, so C# copies their values into any assembly that reads
        /// them at compile time. Changing a value here also changes what GetGUID returns for the
        /// matching name, but callers compiled earlier keep the old text until they are rebuilt.
        /// </summary>
        public const string S235 = "f441852e-31aa-4768-9a1f-6e06861e03e9";
        public const string S275 = "67a60881-0d71-443c-b2cb-b5cb0960d2fa";
        /// <summary>
        /// GetGUID returns this constant for the name "S275 M", which has a space, not for "S275M".
        /// The constant identifier and the lookup key are not the same text.
        /// </summary>
        public const string S275M = "15c43def-5c7a-48bd-89d9-37d023453d0a";
        public const string S355 = "7f8a234f-eee3-49a1-98e9-1fb7afdd29c4";
        /// <summary>
        /// Returned by GetGUID for "S355 M", with a space, in the same way as S275M above.
        /// </summary>
        public const string S355M = "15b8b2cf-f7eb-4fce-9ac3-ee3e0e6950d1";
        /// <summary>
        /// The lookup key for this constant is "S250GD+Z". The identifier drops the '+', so
        /// searching the lookup for the identifier text will not find the branch that uses it. The
        /// same applies to the other GDZ constants below.
        /// </summary>
        public const string S250GDZ = "e8eabb67-d6f7-4a3a-bde5-a69f9bea2698";
        public const string S280GDZ = "5eb8478f-c4b2-46b4-b17f-beda508f990c";
        public const string S320GDZ = "520e4386-8392-45bc-a61c-6e0042d673be";
        public const string S350GDZ = "43158f30-ef2a-4fa9-a9a2-e2b976370885";
        public const string S390GDZ = "dbd11576-d4c2-45a4-87ee-5370f49b1261";
        /// <summary>
        /// GetGUID returns this constant for the key "S600MC", which is spelled the same as the
        /// identifier, unlike the spaced "S460 M" key. That spaced key has no constant and uses an
        /// inline literal.
        /// </summary>
        public const string S600MC = "436a2a2d-1712-475f-8a97-b958219e6362";
        public const string S460MC = "2a7e3821-e6c1-4880-9151-626472bd279f";
        /// <summary>
        /// GetGUID returns this constant for the key "C25/30", which contains a slash the
        /// identifier cannot hold.
        /// </summary>
        public const string C2530 = "26b3a195-f405-4ef1-b458-90a568c6058e";
        /// <summary>
        /// Returned for the key "C18". The key and identifier are the same here, but "C18" is a
        /// different key from the slash-style keys such as "C25/30".
        /// </summary>
        public const string C18 = "6938ba73-c7a9-4fdc-9306-d920459bbadb";
        /// <summary>
        /// The key for this constant is "Fe 360", with mixed case and a space. Because the
        /// comparison is ordinal, "FE360" or "FE 360" will not reach it. FE430 follows the same
        /// pattern with "Fe 430".
        /// </summary>
        public const string FE360 = "876514b2-4a71-4bef-9c92-058ac77a13d2";
        public const string FE430 = "4f4d274f-8664-42c9-bef0-3223f0d174fb";
        
        /// <summary>
        /// Returns the Guid for an exact material name, or Guid.Empty when the name is not in the
        /// chain. It never throws for an unknown name, because an unmatched name is caught before
        /// parsing. The Self argument is not read in the body, so the result depends only on name.
        /// </summary>
        public static System.Guid GetGUID(MetaEMaterialGUIDS Self, System.String name)
        {
            // Result is assigned exactly once, after the chain, from whichever text S holds.
            System.Guid Result;
            // S holds the GUID text chosen by the chain. It stays an empty string when no branch
            // matches, and the check after the chain relies on that.
            System.String S;
            // S must start empty so that a name matching no branch is recognised after the chain.
            // Without this start value, the check at the end could not tell an unmatched name from
            // a matched one.
            S = "";
            // Each test is String.CompareOrdinal against a literal, so matching is exact and
            // sensitive to case, spaces and punctuation. For example, "S235" matches, but "s235",
            // " S235" and "S235 " all fall through to Guid.Empty. A null name is ordered before
            // every non-null literal, so CompareOrdinal never returns zero for it and null also
            // ends as Guid.Empty. The branches are tested from top to bottom and the first equal
            // one wins. A name added further down that repeats an earlier key could therefore
            // never be reached. Each branch assigns either one of the constants above or an inline
            // literal, and all of them end up in the same parse at the bottom.
            if (System.String.CompareOrdinal(name, "S235") == 0)
                S = S235;
            else if (System.String.CompareOrdinal(name, "S275") == 0)
                S = S275;
            else if (System.String.CompareOrdinal(name, "S355") == 0)
                S = S355;
            else if (System.String.CompareOrdinal(name, "S275 M") == 0)
                S = S275M;
            else if (System.String.CompareOrdinal(name, "S355 M") == 0)
                S = S355M;
            else if (System.String.CompareOrdinal(name, "S460 M") == 0)
                S = "61ce7b36-3446-4ee4-9dd0-8412ca242776";
            else if (System.String.CompareOrdinal(name, "S460MC") == 0)
                S = S460MC;
            else if (System.String.CompareOrdinal(name, "S600MC") == 0)
                S = S600MC;
            else if (System.String.CompareOrdinal(name, "E 165 (Fe 290)") == 0)
                S = "a2e30ee2-7eb5-430d-b621-3163e0c3ab50";
            else if (System.String.CompareOrdinal(name, "E 250 (Fe 410 W)") == 0)
                S = "a0b0e272-d0d7-4375-9e92-52508f25f5cf";
            else if (System.String.CompareOrdinal(name, "E 300 (Fe 440)") == 0)
                S = "b08f273a-62cd-4f80-8270-98c814b16f53";
            else if (System.String.CompareOrdinal(name, "E 350 (Fe 490)") == 0)
                S = "730d7cbf-3b4e-491a-a70c-74917ace24b9";
            else if (System.String.CompareOrdinal(name, "E 410 (Fe 540)") == 0)
                S = "1da0fef2-a864-42ba-9b6e-a97b79120530";
            else if (System.String.CompareOrdinal(name, "E 450 (Fe 570) D") == 0)
                S = "865567dc-9636-4edf-99ae-77eb169497fc";
            else if (System.String.CompareOrdinal(name, "E 450 (Fe 590)") == 0)
                S = "cf6ab899-0e30-4089-94ba-503dd609e8c1";
            else if (System.String.CompareOrdinal(name, "S250GD+Z") == 0)
                S = S250GDZ;
            else if (System.String.CompareOrdinal(name, "S280GD+Z") == 0)
                S = S280GDZ;
            else if (System.String.CompareOrdinal(name, "S320GD+Z") == 0)
                S = S320GDZ;
            else if (System.String.CompareOrdinal(name, "S350GD+Z") == 0)
                S = S350GDZ;
            else if (System.String.CompareOrdinal(name, "S390GD+Z") == 0)
                S = S390GDZ;
            else if (System.String.CompareOrdinal(name, "ASTM-Grade33/45") == 0)
                S = "214e22dd-29fc-4001-9603-1c590d660ea0";
            else if (System.String.CompareOrdinal(name, "ASTM-Grade35/60") == 0)
                S = "e2da761d-13c8-4cda-8149-e9d306cd2dc8";
            else if (System.String.CompareOrdinal(name, "ASTM-Grade36/58") == 0)
                S = "dfc325bb-1f2e-4961-b82a-d43b7099fd0c";
            else if (System.String.CompareOrdinal(name, "ASTM-Grade39/45") == 0)
                S = "3a54f11b-be07-4623-8418-6ccde5308d57";
            else if (System.String.CompareOrdinal(name, "ASTM-Grade42/58") == 0)
                S = "70d4258c-1ff7-40dd-b701-b27fed271f63";
            else if (System.String.CompareOrdinal(name, "ASTM-Grade42/60") == 0)
                S = "cd8e62c3-eac8-4b06-bdb4-60c03b2d9c88";
            else if (System.String.CompareOrdinal(name, "ASTM-Grade46/58") == 0)
                S = "a53e5dd2-a043-403a-86f9-d4541e52704b";
            else if (System.String.CompareOrdinal(name, "ASTM-Grade46/62") == 0)
                S = "be1bbfa5-e3a1-47b2-a6a6-f453f7a84962";
            else if (System.String.CompareOrdinal(name, "ASTM-Grade50/62") == 0)
                S = "53271219-a43d-4e15-854e-718ebe0ddf69";
            else if (System.String.CompareOrdinal(name, "ASTM-Grade50/65") == 0)
                S = "bb9011c5-a7f0-4578-be7d-8f264ec6f396";
            else if (System.String.CompareOrdinal(name, "ASTM-Grade55/70") == 0)
                S = "07c38a24-348d-4ad2-be7b-458c63880219";
            else if (System.String.CompareOrdinal(name, "ASTM-Grade60/75") == 0)
                S = "fbc02124-2798-4c4d-8bbd-b25e83a278c7";
            else if (System.String.CompareOrdinal(name, "ASTM-Grade65/80") == 0)
                S = "9933fd21-1576-4c5f-969b-1d339c7a52fa";
            else if (System.String.CompareOrdinal(name, "Fe 360") == 0)
                S = FE360;
            else if (System.String.CompareOrdinal(name, "Fe 430") == 0)
                S = FE430;
            else if (System.String.CompareOrdinal(name, "Fe 510") == 0)
                S = "a76ac28a-f16d-421e-8436-937a76e4c37b";
            else if (System.String.CompareOrdinal(name, "Fe 235W") == 0)
                S = "3430ba9f-7f9a-4016-a7b0-8f411250da3e";
            else if (System.String.CompareOrdinal(name, "Fe 355W") == 0)
                S = "b60e60d6-db30-4766-b3d3-a93881caa920";
            else if (System.String.CompareOrdinal(name, "C12/15") == 0)
                S = "3496f5b3-f1cf-4b89-966f-c9ce64ea0eab";
            else if (System.String.CompareOrdinal(name, "C16/20") == 0)
                S = "e261f163-c094-4974-99e1-a972c8b53ea2";
            else if (System.String.CompareOrdinal(name, "C20/25") == 0)
                S = "af1aba1d-49eb-4afc-b1c1-1694306db29d";
            else if (System.String.CompareOrdinal(name, "C25/30") == 0)
                S = C2530;
            else if (System.String.CompareOrdinal(name, "C30/37") == 0)
                S = "af38a146-dd21-4bd9-a968-418488428aad";
            else if (System.String.CompareOrdinal(name, "C35/45") == 0)
                S = "1185c7de-43c6-4177-9a5a-fb5491f67c57";
            else if (System.String.CompareOrdinal(name, "C40/50") == 0)
                S = "99740121-757f-48dd-8813-245326a22b38";
            else if (System.String.CompareOrdinal(name, "C45/55") == 0)
                S = "a20c0dcb-cb5e-4bf0-b9ee-4dde807ced7c";
            else if (System.String.CompareOrdinal(name, "C50/60") == 0)
                S = "89aee5cb-f87a-42fd-bf23-e51ef1d35d86";
            else if (System.String.CompareOrdinal(name, "C14") == 0)
                S = "5e5533e8-ec82-4e1e-b9e8-6080bd6af928";
            else if (System.String.CompareOrdinal(name, "C16") == 0)
                S = "a3209359-33a0-423c-a3a0-302cdecce773";
            else if (System.String.CompareOrdinal(name, "C18") == 0)
                S = C18;
            else if (System.String.CompareOrdinal(name, "C20") == 0)
                S = "01701549-4b1f-497f-b9f9-d77c15331943";
            else if (System.String.CompareOrdinal(name, "C22") == 0)
                S = "f175a630-d640-4567-b993-e98415054079";
            else if (System.String.CompareOrdinal(name, "C24") == 0)
                S = "0b056006-e42e-4060-a93c-0dcc770a6861";
            else if (System.String.CompareOrdinal(name, "C27") == 0)
                S = "3508a987-f49f-4ef6-acd9-9aaf57fbbabb";
            else if (System.String.CompareOrdinal(name, "C30") == 0)
                S = "add9491e-fafd-48e1-8e86-5f43528ae280";
            else if (System.String.CompareOrdinal(name, "C35") == 0)
                S = "69b3fce8-7df3-4601-8db9-b6347477bb36";
            else if (System.String.CompareOrdinal(name, "C40") == 0)
                S = "c9a77234-57ba-468a-a1a0-64c6b4014910";
            else if (System.String.CompareOrdinal(name, "C45") == 0)
                S = "248d4c13-200e-46e8-8fac-21808f060c2b";
            else if (System.String.CompareOrdinal(name, "C50") == 0)
                S = "25ab2a22-31be-42d9-9913-e5a40712c175";
            else if (System.String.CompareOrdinal(name, "GL20h") == 0)
                S = "86e84628-0820-4c94-a662-9881b7430c02";
            else if (System.String.CompareOrdinal(name, "GL22h") == 0)
                S = "cfe66444-6a97-46d8-b3c7-2e632186d610";
            else if (System.String.CompareOrdinal(name, "GL24h") == 0)
                S = "ec139680-426e-4fb4-887b-89fae5f52a2f";
            else if (System.String.CompareOrdinal(name, "GL26h") == 0)
                S = "97065daa-96ba-4489-8902-5bc7e2465d3e";
            else if (System.String.CompareOrdinal(name, "GL28h") == 0)
                S = "2cd22bdb-19d8-495d-b1b7-6b272277ab02";
            else if (System.String.CompareOrdinal(name, "GL30h") == 0)
                S = "f5afa523-d7e3-4348-932e-c4ed79acc193";
            else if (System.String.CompareOrdinal(name, "GL32h") == 0)
                S = "27e3209c-fd40-4cc9-9cef-9b08378a1f56";
            else if (System.String.CompareOrdinal(name, "GL20c") == 0)
                S = "480479bf-0411-4a75-97ce-3d043a4749b9";
            else if (System.String.CompareOrdinal(name, "GL22c") == 0)
                S = "1a4d0d38-3be3-4780-8b6c-9e7e95f7eebc";
            else if (System.String.CompareOrdinal(name, "GL24c") == 0)
                S = "19299fdf-248f-4515-bfef-41bc94631d6f";
            else if (System.String.CompareOrdinal(name, "GL26c") == 0)
                S = "8158c691-e941-4f3f-9d1f-ee07faa8d48a";
            else if (System.String.CompareOrdinal(name, "GL28c") == 0)
                S = "252cc190-c33c-40c5-8a31-bfcc62f1318a";
            else if (System.String.CompareOrdinal(name, "GL30c") == 0)
                S = "dfe73ae2-f204-4d44-ac63-4e413f034ce1";
            else if (System.String.CompareOrdinal(name, "GL32c") == 0)
                S = "67ad2684-1b2a-4e62-abfa-4a57cd9ba5f2";
            else if (System.String.CompareOrdinal(name, "LVL ULTRALAM-R") == 0)
                S = "c08cda41-d6b1-49eb-a1c0-dc6e935d3952";
            else if (System.String.CompareOrdinal(name, "LVL ULTRALAM-Rs") == 0)
                S = "111ffcce-427e-4bc6-bece-77d0e63f4c92";
            else if (System.String.CompareOrdinal(name, "LVL ULTRALAM-X") == 0)
                S = "87505ddf-7ccd-445e-be3f-f0fd48339db5";
            else if (System.String.CompareOrdinal(name, "LVL ULTRALAM-I") == 0)
                S = "7d0e5d3c-6636-48de-99f9-12d4465f6e3f";
            else if (System.String.CompareOrdinal(name, "D18") == 0)
                S = "acd8a7df-a3f8-4d81-968e-fa325f899a1e";
            else if (System.String.CompareOrdinal(name, "D24") == 0)
                S = "67d5609b-c6ee-4972-992a-fc9c7a1ae28a";
            else if (System.String.CompareOrdinal(name, "D30") == 0)
                S = "fd63878f-5a07-433c-844c-804682362390";
            else if (System.String.CompareOrdinal(name, "D35") == 0)
                S = "025f0404-6cc0-4ecd-8f11-9f7ee09fa780";
            else if (System.String.CompareOrdinal(name, "D40") == 0)
                S = "55bd1ea6-2a19-4438-a265-4bf14c8e0f72";
            else if (System.String.CompareOrdinal(name, "D50") == 0)
                S = "184de140-760c-4141-b123-99950b7bae02";
            else if (System.String.CompareOrdinal(name, "D60") == 0)
                S = "2ca437ff-4a77-46ca-99f0-ea7a420ee1f2";
            else if (System.String.CompareOrdinal(name, "D70") == 0)
                S = "67691460-1fbe-4062-8a4a-620ed4a7ee97";
            else if (System.String.CompareOrdinal(name, "M15 (IS)") == 0)
                S = "b8308784-2d78-4f2b-bf32-c3f05dc6458b";
            else if (System.String.CompareOrdinal(name, "M20 (IS)") == 0)
                S = "dbc6c00d-ea24-4a71-9cc4-220c42b0d3fb";
            else if (System.String.CompareOrdinal(name, "M25 (IS)") == 0)
                S = "f4613a64-8dee-4dc3-96e4-fbed062c7f45";
            else if (System.String.CompareOrdinal(name, "M30 (IS)") == 0)
                S = "dc74d23a-3361-4953-a0ef-a927ca478651";
            else if (System.String.CompareOrdinal(name, "M35 (IS)") == 0)
                S = "411a8ce5-de64-4700-b8ff-24bc201d9111";
            else if (System.String.CompareOrdinal(name, "M40 (IS)") == 0)
                S = "c480acc8-c50c-465d-b564-b2364f8080bd";
            else if (System.String.CompareOrdinal(name, "M45 (IS)") == 0)
                S = "ec1257d8-298c-4d34-aacd-5cee25c47e4a";
            else if (System.String.CompareOrdinal(name, "M50 (IS)") == 0)
                S = "1348c0d7-d533-4a06-844a-0a83ce73ca54";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [0200]") == 0)
                S = "5ed916f5-e2c0-4778-ad03-258f8d8c266f";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [0300]") == 0)
                S = "c6f234a5-4d39-4a97-a15c-dcfff12d51f6";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [0400]") == 0)
                S = "c4dc6e3a-9848-4fcd-932a-bba08b1009af";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [0500]") == 0)
                S = "b1657fef-2ae7-49f7-b132-abcf8cfe7424";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [0600]") == 0)
                S = "bd23d5a1-6b7e-430d-9c7f-425449e99aa1";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [0700]") == 0)
                S = "337bf1ab-31f0-4770-961b-f87babae8dcf";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [0800]") == 0)
                S = "63b65704-2190-43b3-b4a1-15695a419bb0";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [0900]") == 0)
                S = "a8c786b1-f43b-4f44-93f7-6cf10f78e8b6";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [1000]") == 0)
                S = "edf8e197-5cda-4529-9b30-0ebf72710b4d";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [1100]") == 0)
                S = "8c0783e2-4791-4b55-b178-040c87b8c6f4";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [1200]") == 0)
                S = "74cd5c88-00e4-4d44-92bd-90cc88a364d1";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [1300]") == 0)
                S = "a6f154e0-6d85-4ab4-a7f4-c2157977db3f";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [1400]") == 0)
                S = "58cad92f-5f64-4dbf-b462-46df6969a833";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [1500]") == 0)
                S = "f2f2e661-7273-40d5-a8fe-326ae98913df";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [1600]") == 0)
                S = "9f9fe1a9-0cac-443b-a245-083a512d4394";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [1700]") == 0)
                S = "2e31edcc-6a63-4648-8925-1a290f3fad38";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [1800]") == 0)
                S = "39601ae2-5234-49ce-a47b-1c43b7150fb3";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [1900]") == 0)
                S = "d3df9eaa-87f8-478c-86cf-b9e5865c0a14";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [2000]") == 0)
                S = "304c0400-5530-4211-a072-7eb6f909ab71";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [2100]") == 0)
                S = "9ac40527-2dc2-4a3a-b84c-fa190be33d25";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [2200]") == 0)
                S = "2d9d0e6e-4ac8-4746-b787-6b59c87b66b9";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [2300]") == 0)
                S = "7549465c-0328-49d5-b735-02c22ce7f076";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [2400]") == 0)
                S = "0cbb5882-20e9-412c-bb07-ca661d1d0331";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [2500]") == 0)
                S = "7122092a-abd2-4c33-a80c-869f4412ed3d";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [2600]") == 0)
                S = "af38b80e-9a44-4cd5-9f36-1528e691a434";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [2700]") == 0)
                S = "f69acc8f-18f5-4232-8095-d3d437d766e0";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [2800]") == 0)
                S = "940cf431-13cc-41e2-80a7-8bae6ff1d0cf";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [2900]") == 0)
                S = "f1fa47d9-ef66-4498-9160-210dc97a604e";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [3000]") == 0)
                S = "9f11ea30-7937-415e-95ec-f7d3a06f47cb";
            else if (System.String.CompareOrdinal(name, "Euroquimica Paints [3100]") == 0)
                S = "b3839d4e-2ef6-466e-9f5c-63db9a7be420";
            else if (System.String.CompareOrdinal(name, "Fibre-silicate boards") == 0)
                S = "6b9e950f-9a83-43a7-a735-2569905a48be";
            else if (System.String.CompareOrdinal(name, "Fibre-cement silicate boards") == 0)
                S = "b29ea5bf-0134-4c17-8c0a-9bee4165ed22";
            else if (System.String.CompareOrdinal(name, "Gypsum boards") == 0)
                S = "5f8855a3-dee4-4fbc-a36a-c9852c3842ce";
            else if (System.String.CompareOrdinal(name, "Mineral fibre") == 0)
                S = "3eab08f7-5aa0-439e-8b6d-73d1ec024e54";
            else if (System.String.CompareOrdinal(name, "Perlite") == 0)
                S = "8ae61d95-178a-4f1d-8de8-9b7d6feb594e";
            else if (System.String.CompareOrdinal(name, "Perlite and cement") == 0)
                S = "d0d51f56-1c13-4d12-a6fb-dd24e066d7c9";
            else if (System.String.CompareOrdinal(name, "Perlite and gypsum") == 0)
                S = "646f6b26-2a68-4189-98f7-8bd1592c1229";
            else if (System.String.CompareOrdinal(name, "Plaster") == 0)
                S = "18ff2238-ed1c-42fb-b954-bb93bc4df4c3";
            else if (System.String.CompareOrdinal(name, "Promalan_HT150") == 0)
                S = "a2b4caa8-3617-406e-9a91-50689a0f0f1b";
            else if (System.String.CompareOrdinal(name, "Rockwool Conflit P 756") == 0)
                S = "b127d3db-d2a2-42c3-ac3f-b1f578720b51";
            // This test has to come before the parse. new Guid("") throws a FormatException, so
            // skipping it would turn every unknown name into an exception instead of Guid.Empty.
            // For example, with "Steel X", no branch sets S, S is still empty, and the method
            // returns Guid.Empty. With "C25/30", S is C2530, which is parsed into a Guid. Callers
            // that need to tell a known name from an unknown one must compare the result with
            // Guid.Empty.
            if (System.String.CompareOrdinal(S, "") == 0)
                Result = System.Guid.Empty;
            else
                Result = new System.Guid(S);
            // The parse step runs only when a branch matched. Every literal and constant in the
            // chain is written as 32 hex digits in 8-4-4-4-12 groups, which is a form the Guid
            // string constructor accepts. Any new entry must keep that form, or its name will
            // throw here instead of returning a value.
            return Result;
        }

		/// <summary>
		/// Instance-level release helper. It passes this object to TObjectHelper.Free and adds no
		/// behaviour of its own, so what happens on release, and what later use of the object does,
		/// is set entirely by that helper.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		/// <summary>
		/// Returns the TClass value that TObjectHelper reports for this instance. The value comes
		/// straight back from the helper with no checks or caching.
		/// </summary>
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// This is static, so it works on the MetaEMaterialGUIDS value passed as Self instead of an
		/// instance. The name string is returned exactly as TObjectHelper.ClassName gives it.
		/// </summary>
		public static string ClassName(MetaEMaterialGUIDS Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		/// <summary>
		/// Forwards both the Self value and the candidate Name to TObjectHelper.ClassNameIs and
		/// returns its answer unchanged. How the name is compared, including case, is decided by
		/// the helper, not here.
		/// </summary>
		public static bool ClassNameIs(MetaEMaterialGUIDS Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		/// <summary>
		/// Static forward. It returns the parent TClass that TObjectHelper.ClassParent reports for
		/// Self.
		/// </summary>
		public static TClass ClassParent(MetaEMaterialGUIDS Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		/// <summary>
		/// Returns the System.Type that TObjectHelper.ClassInfo gives for Self. This wrapper does
		/// not look up reflection data itself.
		/// </summary>
		public static Type ClassInfo(MetaEMaterialGUIDS Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		/// <summary>
		/// Returns TObjectHelper's answer to whether Self inherits from AClass. Both arguments go
		/// to the helper unchanged, so what null arguments do is up to the helper.
		/// </summary>
		public static bool InheritsFrom(MetaEMaterialGUIDS Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		/// <summary>
		/// Looks up a member by AName through TObjectHelper.MethodAddress for Self and returns the
		/// MemberInfo it produces. When the name is absent, the result is whatever the helper
		/// returns.
		/// </summary>
		public static MemberInfo MethodAddress(MetaEMaterialGUIDS Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		/// <summary>
		/// The reverse of MethodAddress. It asks TObjectHelper.MethodName for the name matching the
		/// MemberInfo in ACode, with Self as the class context.
		/// </summary>
		public static string MethodName(MetaEMaterialGUIDS Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		/// <summary>
		/// Instance-level field lookup by name. It passes this object and AName to
		/// TObjectHelper.FieldAddress and returns the helper's result as a plain object, which
		/// callers must cast themselves.
		/// </summary>
		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// Message is passed by reference, so any replacement object the helper stores in it is
		/// visible to the caller after this returns. This instance is supplied as the dispatch
		/// target.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
    }
}
