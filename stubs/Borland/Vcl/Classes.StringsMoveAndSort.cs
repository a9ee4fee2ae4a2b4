// Stand-in for the TStrings / TStringList members the section and material library (024) calls: moving and
// exchanging entries, and sorting with a compare function.
namespace Borland.Vcl
{
	public partial class TStrings
	{
		/// <summary>Moves the entry (with its object) from CurIndex to NewIndex.</summary>
		public void Move(int CurIndex, int NewIndex)
		{
			if (CurIndex == NewIndex) return;
			string s = FStrings[CurIndex]; object o = FObjects[CurIndex];
			FStrings.RemoveAt(CurIndex); FObjects.RemoveAt(CurIndex);
			FStrings.Insert(NewIndex, s); FObjects.Insert(NewIndex, o);
			Changed();
		}

		public void Exchange(int Index1, int Index2)
		{
			string s = FStrings[Index1]; FStrings[Index1] = FStrings[Index2]; FStrings[Index2] = s;
			object o = FObjects[Index1]; FObjects[Index1] = FObjects[Index2]; FObjects[Index2] = o;
			Changed();
		}
	}

	public partial class TStringList
	{
		/// <summary>Sorts the entries by Compare(List, Index1, Index2) (stable insertion sort).</summary>
		public void CustomSort(TStringListSortCompare Compare)
		{
			for (int i = 1; i < Count; i++)
				for (int j = i; j > 0 && Compare(this, j - 1, j) > 0; j--)
					Exchange(j - 1, j);
		}
	}
}
