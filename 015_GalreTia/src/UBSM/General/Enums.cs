/*
 * Declares three enums in the general namespace: a status for items, a kind of physical quantity,
 * and a long list of design standards and code names. There are no methods or shared state. The
 * integer behind each name matters wherever a value is cast to or from an int. DatabaseStatus and
 * Standards give every member an explicit number, while Quantity takes the compiler's numbering
 * from 0 in declaration order. A zero-initialised field therefore reads as Visible, Scalar or
 * NotSpecified respectively.
 */
using System;

namespace GalreTia.UBSM.General
{
    /// <summary>
    /// Each member has an explicit number, so reordering these lines leaves the integers unchanged.
    /// A cast from an int is not checked: (DatabaseStatus)4 compiles and runs but matches no named
    /// member, so a switch over the four names falls through to its default branch.
    /// </summary>
    public enum DatabaseStatus
    {
        /// <summary>
        /// All items <see cref="Visible"/>.
        /// </summary>
        Visible = 0,
        /// <summary>
        /// All items <see cref="Invisible"/>.
        /// </summary>
        Invisible = 1,
        /// <summary>
        /// All items <see cref="Removed"/>.
        /// </summary>
        Removed = 2,
        /// <summary>
        /// A section the tools have just built and not yet stored.
        /// </summary>
        NEW = 3
    }

    /// <summary>
    /// Type of quantity.
    /// </summary>
    public enum Quantity
    {
        /// <summary>
        /// No member has an explicit number, so the compiler numbers them in order: Scalar is 0,
        /// Length 1, and so on up to Temperature at 9. Inserting a member anywhere above
        /// Temperature shifts every later number, which changes what any stored or cast integer
        /// means.
        /// </summary>
        Scalar,
        Length,
        PlaneAngle,
        Force,
        ForceOnLine,
        ForceOnPlane,
        Moment,
        MomentOnLine,
        Time,
        Temperature
    };

    /// <summary>
    /// Relevant standards.
    /// </summary>
    public enum Standards
    {
        //no standard
        NotSpecified = 0,

        //concrete
        NBN_B15_002 = 1,
        NEN_6720 = 2,
        DIN_1045 = 3,
        DIN_1045E = 4,
        BAEL91 = 5,
        BS_8110 = 6,
        EHE99 = 7,
        EHE08 = 8,
        ACI318 = 9,
        IS456 = 10,

        //steel
        AISC = 11,
        IS1225 = 12,
        IS800 = 13,
        EAE = 14,
        NSR10 = 15,
        CTE = 16,
        NBN_EN40 = 17,
        NEN_6702 = 18,
        NEN_8700 = 19,
        ASCE_7_10 = 20,
        ASCE_7_10_LRFD = 21,
        INPRES_CIRSOC_103 = 22,
        NCh_433 = 23,

        //seismic
        NCSE02 = 24,
        SI_412 = 25,
        SI_413 = 26,
        SI_414 = 27,
        SE_AE = 28,

        //Eurocodes
        EN1990       = 29,
        BS_EN1990    = 30,
        DIN_EN1990   = 31,
        NBN_EN1990   = 32,
        NEN_EN1990   = 33,
        NF_EN1990    = 34,
        LU_EN1990    = 35,
        UNE_EN1990   = 36,
        NS_EN1990    = 37,
        PN_EN1990    = 38,
        ENV1991      = 39,
        EN1991       = 40,
        BS_EN1991    = 41,
        DIN_EN1991   = 42,
        NBN_EN1991   = 43,
        NEN_EN1991   = 44,
        NF_EN1991    = 45,
        LU_EN1991    = 46,
        UNE_EN1991   = 47,
        NS_EN1991    = 48,
        PN_EN1991    = 49,
        EN1992       = 50,
        BS_EN1992    = 51,
        DIN_EN1992   = 52,
        NBN_EN1992   = 53,
        NEN_EN1992   = 54,
        NF_EN1992    = 55,
        UNE_EN1992   = 56,
        LU_EN1992    = 57,
        NS_EN1992    = 58,
        PN_EN1992    = 59,
        ENV1992      = 60,
        NEN_ENV1992  = 61,
        RakMK_B4     = 62,
        EN1993       = 63,
        BS_EN1993    = 64,
        DIN_EN1993   = 65,
        NBN_EN1993   = 66,
        /// <summary>
        /// NEN6770_NEN6771 (67) and NEN6770 (356) are separate members, so a comparison against one
        /// never matches the other.
        /// </summary>
        NEN6770_NEN6771 = 67,
        NEN_EN1993   = 68,
        LU_EN1993    = 69,
        NF_EN1993    = 70,
        UNE_EN1993   = 71,
        NS_EN1993    = 72,
        PN_EN1993    = 73,
        ENV1993      = 74,
        EN1994       = 75,
        BS_EN1994    = 76,
        DIN_EN1994   = 77,
        NBN_EN1994   = 78,
        NEN_EN1994   = 79,
        NF_EN1994    = 80,
        UNE_EN1994   = 81,
        NS_EN1994    = 82,
        PN_EN1994    = 83,
        EN1995       = 84,
        BS_EN1995    = 85,
        DIN_EN1995   = 86,
        NBN_EN1995   = 87,
        NEN_EN1995   = 88,
        NF_EN1995    = 89,
        UNE_EN1995   = 90,
        NS_EN1995    = 91,
        PN_EN1995    = 92,
        EN1996       = 93,
        BS_EN1996    = 94,
        DIN_EN1996   = 95,
        NBN_EN1996   = 96,
        NEN_EN1996   = 97,
        NF_EN1996    = 98,
        UNE_EN1996   = 99,
        NS_EN1996    = 100,
        PN_EN1996    = 101,
        EN1997       = 102,
        BS_EN1997    = 103,
        DIN_EN1997   = 104,
        NBN_EN1997   = 105,
        NEN_EN1997   = 106,
        NF_EN1997    = 107,
        UNE_EN1997   = 108,
        NS_EN1997    = 109,
        PN_EN1997    = 110,
        EN1998       = 111,
        BS_EN1998    = 112,
        DIN_EN1998   = 113,
        NBN_EN1998   = 114,
        NEN_EN1998   = 115,
        NF_EN1998    = 116,
        UNE_EN1998   = 117,
        NS_EN1998    = 118,
        PN_EN1998    = 119,
        EN1999       = 120,
        BS_EN1999    = 121,
        DIN_EN1999   = 122,
        NBN_EN1999   = 123,
        NEN_EN1999   = 124,
        NF_EN1999    = 125,
        UNE_EN1999   = 126,
        NS_EN1999    = 127,
        PN_EN1999    = 128,

        //other Europen standards
        CM66      = 129,
        CM66_80   = 130,
        SIA_260   = 131,
        SIA_262   = 132,
        SIA_263   = 133,
        SIA_265   = 134,
        BS_5950   = 135,

        //NA's
        LT_EN1990  = 136,
        LT_EN1991  = 137,
        LT_EN1992  = 138,
        LT_EN1993  = 139,
        LT_EN1994  = 140,
        LT_EN1995  = 141,
        DK_EN1990  = 142,
        DK_EN1991  = 143,
        DK_EN1992  = 144,
        DK_EN1993  = 145,
        DK_EN1994  = 146,
        DK_EN1995  = 147,
        SE_EN1990  = 148,
        SE_EN1991  = 149,
        SE_EN1992  = 150,
        SE_EN1993  = 151,
        SE_EN1994  = 152,
        SE_EN1995  = 153,
        CE21  = 154,
        SR_EN1990  = 155,
        SR_EN1991  = 156,
        SR_EN1992  = 157,
        SR_EN1993  = 158,
        SR_EN1994  = 159,
        SR_EN1995  = 160,
        SR_EN1996  = 161,
        SR_EN1997  = 162,
        SR_EN1998  = 163,
        SR_EN1999  = 164,
        /// <summary>
        /// A national prefix does not map to one numeric range. LT_EN1990 to LT_EN1995 take 136 to
        /// 141, while LT_EN1996 to LT_EN1999 take 165 to 168, after the SR block. A range test such
        /// as value &gt;= 136 &amp;&amp; value &lt;= 141 would miss part of the LT group.
        /// </summary>
        LT_EN1996  = 165,
        LT_EN1997  = 166,
        LT_EN1998  = 167,
        LT_EN1999  = 168,
        DK_EN1996  = 169,
        DK_EN1997  = 170,
        DK_EN1998  = 171,
        DK_EN1999  = 172,
        SE_EN1996  = 173,
        SE_EN1997  = 174,
        SE_EN1998  = 175,
        SE_EN1999  = 176,
        /// <summary>
        /// LU_EN1994 to LU_EN1999 take 177 to 182, while LU_EN1990 to LU_EN1993 sit inside the
        /// Eurocode block at 35, 46, 57 and 69.
        /// </summary>
        LU_EN1994  = 177,
        LU_EN1995  = 178,
        LU_EN1996  = 179,
        LU_EN1997  = 180,
        LU_EN1998  = 181,
        LU_EN1999  = 182,
        NPR_9998 = 183,
        NPR_9998_2018 = 184,
        NPR_9998_2020 = 185,
        BAS_EN1990 = 186,
        BAS_EN1991 = 187,
        BAS_EN1992 = 188,
        BAS_EN1993 = 189,
        BAS_EN1994 = 190,
        BAS_EN1995 = 191,
        BAS_EN1996 = 192,
        BAS_EN1997 = 193,
        BAS_EN1998 = 194,
        BAS_EN1999 = 195,
        SRPS_EN1990 = 196,
        SRPS_EN1991 = 197,
        SRPS_EN1992 = 198,
        SRPS_EN1993 = 199,
        SRPS_EN1994 = 200,
        SRPS_EN1995 = 201,
        SRPS_EN1996 = 202,
        SRPS_EN1997 = 203,
        SRPS_EN1998 = 204,
        SRPS_EN1999 = 205,
        MEST_EN1990 = 206,
        MEST_EN1991 = 207,
        MEST_EN1992 = 208,
        MEST_EN1993 = 209,
        MEST_EN1994 = 210,
        MEST_EN1995 = 211,
        MEST_EN1996 = 212,
        MEST_EN1997 = 213,
        MEST_EN1998 = 214,
        MEST_EN1999 = 215,
        HRN_EN1990 = 216,
        HRN_EN1991 = 217,
        HRN_EN1992 = 218,
        HRN_EN1993 = 219,
        HRN_EN1994 = 220,
        HRN_EN1995 = 221,
        HRN_EN1996 = 222,
        HRN_EN1997 = 223,
        HRN_EN1998 = 224,
        HRN_EN1999 = 225,
        G2_EN1990 = 226,
        G2_EN1991 = 227,
        G2_EN1992 = 228,
        G2_EN1993 = 229,
        G2_EN1994 = 230,
        G2_EN1995 = 231,
        G2_EN1996 = 232,
        G2_EN1997 = 233,
        G2_EN1998 = 234,
        /// <summary>
        /// This is the highest assigned value; the next added standard should take 400.
        /// </summary>
        G2_EN1999 = 235,

        // Names the other parts use, each with a number of its own
        ACI = 236,
        /// <summary>
        /// From ACI at 236 to doNoCode at 399 the numbers rise by one per line with no gaps.
        /// Several names here spell a standard that already has a member above, yet C# treats each
        /// as an unrelated value.
        /// </summary>
        AISC13 = 237,
        AISC14 = 238,
        AISC335_10_HSS = 239,
        AISC360 = 240,
        AISC360_0 = 241,
        AISC360_1 = 242,
        AISC360_16 = 243,
        AISC360_4 = 244,
        AISC360a = 245,
        AISC_13thEdition = 246,
        ANSI2005 = 247,
        ANSI_2011 = 248,
        BA_EN1992 = 249,
        BA_EN1993 = 250,
        BA_EN1995 = 251,
        BE_EN1992 = 252,
        BE_EN1993 = 253,
        BE_EN1995 = 254,
        BS = 255,
        BS2011 = 256,
        /// <summary>
        /// BS5950 (257) and BS_5950 (135) are different members. A comparison or switch case
        /// written for one does not match the other, so treating them alike needs explicit mapping
        /// code.
        /// </summary>
        BS5950 = 257,
        BS8110 = 258,
        BelgiumBNB = 259,
        BelgiumNBN = 260,
        Bulgarian = 261,
        CE68 = 262,
        CM66_Additif80 = 263,
        CNR10025 = 264,
        CNR10025NA = 265,
        CNR10025NA2013 = 266,
        CNR10025NA93 = 267,
        CNR2012 = 268,
        CSA = 269,
        Canada = 270,
        Common = 271,
        Croatian = 272,
        DE_EN1992 = 273,
        DE_EN1993 = 274,
        DE_EN1995 = 275,
        /// <summary>
        /// DIN1045 (276) and DIN1045E (277) do not equal DIN_1045 (3) and DIN_1045E (4).
        /// </summary>
        DIN1045 = 276,
        DIN1045E = 277,
        /// <summary>
        /// Default has the number 278 and is not what default(Standards) or an unset field yields.
        /// Those give NotSpecified, whose value is 0.
        /// </summary>
        Default = 278,
        EC1 = 279,
        EC2 = 280,
        EC2011 = 281,
        EC2011FR = 282,
        EC2FR = 283,
        EC2NA = 284,
        EC2UK = 285,
        EC2UKNA = 286,
        EC3 = 287,
        EC5 = 288,
        EN1995_1 = 289,
        EN1995_1_1 = 290,
        EN1995_1_1_NA = 291,
        EN_Japan_09 = 292,
        ES5 = 293,
        ES_EN1992 = 294,
        ES_EN1993 = 295,
        ES_EN1994 = 296,
        ES_EN1995 = 297,
        ES_EN1996 = 298,
        ES_EN1997 = 299,
        ES_EN1998 = 300,
        ES_EN1999 = 301,
        Euro = 302,
        /// <summary>
        /// EuroCode (303) and Eurocode (304) differ only in letter case. They are distinct members,
        /// and Enum.Parse without ignoreCase tells them apart by exact spelling.
        /// </summary>
        EuroCode = 303,
        Eurocode = 304,
        Eurocode2 = 305,
        Eurocode2France = 306,
        Eurocode2IT = 307,
        Eurocode2UK = 308,
        Eurocode3 = 309,
        Eurocode3France = 310,
        Eurocode3IT = 311,
        Eurocode3UK = 312,
        EurocodeFR = 313,
        Eurocode_5 = 314,
        Eurocode_5_NA_France = 315,
        Eurocode_5_NA_Italy = 316,
        FR_EN1990 = 317,
        FR_EN1991 = 318,
        FR_EN1992 = 319,
        FR_EN1993 = 320,
        FR_EN1995 = 321,
        France = 322,
        French = 323,
        GB2002 = 324,
        GB2010 = 325,
        GB2010CSA = 326,
        GB2010HK = 327,
        GB2010HKCSA = 328,
        GB2010HSCSA = 329,
        GB2010KTCCSA = 330,
        GB2010QCCSA = 331,
        GB2010SCSA = 332,
        GB2010TJSCSA = 333,
        GB_EN1990 = 334,
        GB_EN1991 = 335,
        GB_EN1992 = 336,
        GB_EN1993 = 337,
        GB_EN1994 = 338,
        GB_EN1995 = 339,
        GB_EN1996 = 340,
        GB_EN1997 = 341,
        GB_EN1998 = 342,
        GB_EN1999 = 343,
        HK = 344,
        HR_EN1992 = 345,
        HR_EN1993 = 346,
        HR_EN1995 = 347,
        ME_EN1992 = 348,
        ME_EN1993 = 349,
        ME_EN1995 = 350,
        NA = 351,
        NBN_B15 = 352,
        NDS2012 = 353,
        NDS_05 = 354,
        /// <summary>
        /// NEN6720 (355) is distinct from NEN_6720 (2).
        /// </summary>
        NEN6720 = 355,
        NEN6770 = 356,
        NL_EN1992 = 357,
        NL_EN1993 = 358,
        NL_EN1995 = 359,
        NO_EN1992 = 360,
        NO_EN1993 = 361,
        NO_EN1995 = 362,
        Netherlands = 363,
        NeutralGeneral = 364,
        /// <summary>
        /// NoStandard, None and NotApplicable (365 to 367) are separate from NotSpecified (0), so a
        /// check such as value == Standards.NotSpecified does not catch them.
        /// </summary>
        NoStandard = 365,
        None = 366,
        NotApplicable = 367,
        NrB = 368,
        NrB2 = 369,
        PL_EN1991 = 370,
        PL_EN1992 = 371,
        PL_EN1993 = 372,
        Portugal = 373,
        RO_EN1992 = 374,
        RO_EN1993 = 375,
        RO_EN1995 = 376,
        RS_EN1992 = 377,
        RS_EN1993 = 378,
        RS_EN1995 = 379,
        Russia = 380,
        RussiaCR = 381,
        SI1225 = 382,
        SIA = 383,
        SIConcrete = 384,
        SNIP = 385,
        SNIP_2010 = 386,
        ST_CUSTOM_SECTIONS = 387,
        SWE = 388,
        Slovakia = 389,
        SouthAfrica = 390,
        SouthAfricaHR = 391,
        Spain = 392,
        UK = 393,
        UKNA = 394,
        Unknown_Standard = 395,
        User = 396,
        UserDefined = 397,
        aiscLRFD = 398,
        /// <summary>
        /// doNoCode holds the largest number, and every integer from 0 to 399 is used exactly once.
        /// The compiler accepts two members sharing a number, but then the names can no longer be
        /// told apart by value, and Enum.ToString may return either name.
        /// </summary>
        doNoCode = 399
    }
}
