/*
 * Switches the edit boxes inside a container between an inherited-colour look and an explicit
 * colour. GetAllControls walks the container's child controls depth-first and gathers each TEdit
 * it finds, including those inside nested containers. ConvertControlsToText and RestoreControls
 * then set the colour on every gathered edit. The container overloads rebuild the list on each
 * call.
 */
namespace GalreTia.Units
{
    using Borland.Vcl;
    using Galretia;

    public sealed class ScreenOp
    {
        public const string LACK = "[-]";

        private const int WindowColor = -16777211;

        /// <summary>
        /// TEdit is tested before TWinControl, so an edit is collected itself instead of being
        /// searched for children. Controls that are neither are skipped.
        /// </summary>
        internal static TAdvList GetAllControls(TWinControl labelContainer)
        {
            TAdvList controls = new TAdvList();
            int controlCount = labelContainer.ControlCount;
            for (int i = 0; i < controlCount; i++)
            {
                object control = labelContainer.get_Controls(i);
                if (control is TEdit)
                {
                    controls.Add(control);
                }
                else if (control is TWinControl)
                {
                    // Recurses into the nested container and appends its edits in order, so a
                    // parent's direct edits and nested ones keep their on-screen order.
                    TAdvList children = GetAllControls(control as TWinControl);
                    int childCount = children.Count;
                    for (int j = 0; j < childCount; j++)
                    {
                        controls.Add(children[j]);
                    }
                    // The temporary child list is emptied after its items are copied into the
                    // result.
                    children.Clear();
                }
            }
            return controls;
        }

        /// <summary>
        /// Makes each edit take its parent's colour. Entries that are not TEdit are skipped rather
        /// than failing the cast.
        /// </summary>
        public static void ConvertControlsToText(TAdvList controlList)
        {
            int count = controlList.Count;
            for (int i = 0; i < count; i++)
            {
                TEdit edit = controlList[i] as TEdit;
                if (edit != null)
                {
                    edit.ParentColor = true;
                }
            }
        }

        public static void ConvertControlsToText(TWinControl labelContainer)
        {
            ConvertControlsToText(GetAllControls(labelContainer));
        }

        /// <summary>
        /// Reverses ConvertControlsToText: the edit stops inheriting its colour and gets the fixed
        /// WindowColor value instead.
        /// </summary>
        public static void RestoreControls(TAdvList controlList)
        {
            int count = controlList.Count;
            for (int i = 0; i < count; i++)
            {
                TEdit edit = controlList[i] as TEdit;
                if (edit != null)
                {
                    edit.ParentColor = false;
                    // WindowColor is a negative constant, so the unchecked cast keeps the
                    // conversion to TColor free of overflow checking.
                    edit.Color = unchecked((TColor) WindowColor);
                }
            }
        }

        public static void RestoreControls(TWinControl labelContainer)
        {
            RestoreControls(GetAllControls(labelContainer));
        }
    }
}
