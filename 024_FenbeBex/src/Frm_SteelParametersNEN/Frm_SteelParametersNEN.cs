namespace Frm_SteelParametersNEN
{
}
