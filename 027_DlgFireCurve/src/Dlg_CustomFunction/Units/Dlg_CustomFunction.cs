namespace Dlg_CustomFunction.Units
{
    using Borland.Vcl.Units;
    using Diamonds;

    /// <summary>
    /// Edits a clone of the caller's functions; the caller's collection and index change only when
    /// the dialog closes with OK, and the return value shows whether they did.
    /// </summary>
    public sealed class Dlg_CustomFunction
    {
        /// <summary>
        /// Displays the custom function form.
        /// </summary>
        public static bool ShowCustomFunctionForm(ref TXYFunctionCollection collection, ref int index)
        {
            bool result = false;
            // With no owner passed, the form is freed in the finally block, even if setup or the
            // modal run throws.
            var form = new TCustomFunctionForm(null);
            try
            {
                form.DlgSetup();

                /* 
                 The collection is a reference type. When assigning one collection variable to another 
                 only one instance is created, i.e. a copy of the reference. For that reason
                 we need to clone the original, so we can loop through both lists.
                 */
                form.FrmCustomFunction.VM.Functions = collection.Clone();

                // Set the select index of the items.
                form.FrmCustomFunction.VM.FunctionIndex = index;

                // Execute the form
                if (form.ShowModal() == Controls.mrOk)
                {
                    // And update the results
                    collection.Clear();

                    // Copy the function records itself
                    for (int i = 0; i <= form.FrmCustomFunction.VM.Functions.Count - 1; i++)
                        collection.Add(form.FrmCustomFunction.VM.Functions[i]);

                    index = form.FrmCustomFunction.VM.FunctionIndex;
                    result = true;
                }
            }
            finally
            {
                form.Free();
            }
            return result;
        }
    }
}
