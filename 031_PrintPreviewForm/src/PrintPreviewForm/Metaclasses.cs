namespace PrintPreviewForm
{
    public partial class TPreviewForm
    {
        /// <summary>The single instance of the form's metaclass b, made by b's class constructor.</summary>
        public static b i;
    }

    public partial class TMetaFileCanvasModified
    {
        /// <summary>The single instance of the canvas's metaclass c, made by c's class constructor.</summary>
        public static c j;
    }
}
