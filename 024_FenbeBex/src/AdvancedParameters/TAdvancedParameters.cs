namespace AdvancedParameters
{
}
