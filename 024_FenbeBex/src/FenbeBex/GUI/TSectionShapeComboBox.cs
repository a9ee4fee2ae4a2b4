/*
 * Shows section types in an owner-drawn combo box as 24-pixel bitmaps instead of text.
 * FillComboBoxWithShapes fills FListWithPossibleSectionTypes and adds one blank string item per
 * entry, so item i stands for array entry i. DrawItem, SetSectionType, GetSelectedSectionType and
 * DeletePossibleSection all rely on the array and Items staying in step. TSectionTypeSorter puts
 * the default list in the SORTING order.
 */
using System;
using System.Collections;
using Borland.Delphi;
using Borland.Vcl;
using Galretia;

namespace FenbeBex.GUI
{
    /// <summary>Orders section types as listed; the types not listed follow in their own order.</summary>
    public class TSectionTypeSorter : System.Collections.IComparer
    {
        readonly ESectionType[] FOrder;
        public TSectionTypeSorter(ESectionType[] order) { FOrder = order; }
        /// <summary>
        /// Listed types rank by their position in the order. Other types rank at FOrder.Length plus
        /// their enum value, so they follow the listed ones. For example, with 10 listed types, an
        /// unlisted type with value 3 ranks 13.
        /// </summary>
        int Rank(object t) { int i = Array.IndexOf(FOrder, (ESectionType)t); return i < 0 ? FOrder.Length + (int)(ESectionType)t : i; }
        public int Compare(object a, object b) => Rank(a).CompareTo(Rank(b));
    }

    [TUnitNameAttribute("FenbeBex.GUI.SectionShapeComboBox")]
    public partial class TSectionShapeComboBox : TComboBox
    {
        #region Interface
        /// <summary>
        /// Preferred order for the default list; types not named here follow in enum order.
        /// </summary>
        internal static readonly ESectionType[] SORTING = new ESectionType[]{ ESectionType.SymmetricI, ESectionType.RectangularHollow, ESectionType.RoundedRectangularHollow, ESectionType.Channel, ESectionType.CircularHollow, ESectionType.U, ESectionType.L, ESectionType.Rail, ESectionType.SolidZ, ESectionType.LippedZ };

        /// <summary>
        /// Runs parallel to Items: entry i is the section type drawn for combo item i.
        /// </summary>
        internal ESectionType[] FListWithPossibleSectionTypes;

        #region Construction and Destruction

        /// <summary>
        /// Bitmaps that are exactly 24x24 are drawn at the cell's top-left corner; others are
        /// placed around the 24x24 cell's centre. Only the position uses k; the bitmap is drawn at
        /// its own size. For a 48x24 bitmap, k = 2, so XPos = Left+12-12 = Left and YPos = Top+12-6
        /// = Top+6. For a 16x16 bitmap, k stays 1, so both positions shift by 12-8 = 4.
        /// </summary>
        protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
        {
            (Canvas as TControlCanvas).UpdateTextFlags();

            // use the assigned DrawItem event, else draw the shape bitmap
            if (OnDrawItem != null) 
                OnDrawItem(this, Index, Rect, State);
            else
            {
                Canvas.FillRect(Rect);
                TBitmap bmp = QuanoNia.GetSmallBitmap(FListWithPossibleSectionTypes[Index], true, true);

	        int XPos = Rect.Left;
	        int YPos = Rect.Top;
	        double k=1.0;
	        if ((bmp.Width != 24)||(bmp.Height != 24))
	        {
		        if ((bmp.Width > 24)||(bmp.Height > 24))
		        {
			        double ratY=bmp.Height/24.0;
			        double ratX=bmp.Width/24.0;
			        if (ratY>ratX) k=ratY; else k=ratX;
		        }
                XPos = (int)Math.Floor(XPos + 12 - (bmp.Width / (k * 2.0)));
                YPos = (int)Math.Floor(YPos + 12 - (bmp.Height / (k * 2.0)));
	        }
	        Canvas.Draw(XPos, YPos, bmp);
            }

        }

        #endregion
	    public TSectionShapeComboBox(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // Owner-draw fixed style makes DrawItem paint every item at the 24-pixel height of the
            // bitmap cell.
            Style = Borland.Vcl.TComboBoxStyle.csOwnerDrawFixed;
            ItemHeight = 24;
            Width = 45;
        }
      
        /// <summary>
        /// A non-empty filter array is used as given, keeping the caller's reference. Otherwise the
        /// list is Custom followed by the default group in SORTING order. Items are blank strings
        /// because only the bitmaps are shown. The first entry is selected.
        /// </summary>
        public void FillComboBoxWithShapes(ESectionType[] TypesFilter, bool WithBaert)
        {
	        Items.Clear();
	        if ((TypesFilter != null) && (TypesFilter.Length > 0))
		        FListWithPossibleSectionTypes = TypesFilter;
	        else
	        {
                ArrayList list = TSectionTypeGroupFilter.Default();

                list.Sort(new TSectionTypeSorter(SORTING));

                // One extra slot is reserved so that Custom is always the first entry of the
                // default list.
                Array.Resize(ref FListWithPossibleSectionTypes, list.Count+1);

		        this.FListWithPossibleSectionTypes[0] = ESectionType.Custom;
                for (int I = 0; I <= list.Count - 1; I++)
			        FListWithPossibleSectionTypes[I+1] = (ESectionType)(list[I]);
	        }
            for (int I = 0; I <= FListWithPossibleSectionTypes.Length - 1; I++)
            {
		        Items.Add("");
	        }
	        ItemIndex = 0;
        }
        /// <summary>
        /// Skips the search if the type is already selected. The index is incremented after a
        /// match, so the match is I-1; a type not in the list clears the selection to -1. With no
        /// selection, GetSelectedSectionType returns Custom, so asking for Custom leaves the
        /// selection at -1.
        /// </summary>
        public void SetSectionType(ESectionType SectionType)
        {
	        if (GetSelectedSectionType() != SectionType)
	        {
                int I=0;
                bool Finded = false;
                int FListLength = FListWithPossibleSectionTypes != null ? FListWithPossibleSectionTypes.Length : 0;

                while ((I <= FListLength - 1) && (!Finded))
		        {
			        if (FListWithPossibleSectionTypes[I] == SectionType)
				        Finded = true;
			        I++;
		        }
		        ItemIndex = Finded ? I-1 : -1;
	        }
        }
        public ESectionType GetSelectedSectionType()
        {
            int FListLength = FListWithPossibleSectionTypes != null ? FListWithPossibleSectionTypes.Length : 0;
	        // Out-of-range or empty selection reads as Custom, so a missing selection looks the
	        // same as choosing the custom entry.
	        if ((ItemIndex > -1) && (ItemIndex <= FListLength - 1))
		        return FListWithPossibleSectionTypes[ItemIndex];
	        else
		        return ESectionType.Custom;
        }
        /// <summary>
        /// Finds the last matching entry. The array is cloned before the entries are shifted left,
        /// so an array passed to FillComboBoxWithShapes is not changed. The array shrinks by one
        /// and the combo item at the same index is deleted, keeping both in step.
        /// </summary>
        public void DeletePossibleSection(ESectionType SectionType)
        {
            int I;
            int FListLength = FListWithPossibleSectionTypes != null ? FListWithPossibleSectionTypes.Length : 0;

	        int index = -1;
	        for (I = 0; I <= FListLength - 1; I++)
		        if (FListWithPossibleSectionTypes[I] == SectionType)
			        index = I;

	        if (index > -1)
	        {
                FListWithPossibleSectionTypes = (ESectionType[])FListWithPossibleSectionTypes.Clone();
                for (I = index + 1; I <= FListLength - 1; I++)
			        FListWithPossibleSectionTypes[I-1] = FListWithPossibleSectionTypes[I];

                Array.Resize(ref FListWithPossibleSectionTypes, FListLength - 1);
                Items.Delete(index);
	        }
        }
        #endregion
    }
}
