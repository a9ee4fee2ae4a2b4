/*
 * Holds one value that a parser strategy sets and its caller reads afterwards.
 */
namespace ReinforcementDesign.JSON
{
    public class JsonContainer
    {
        public JsonValue value;
    }
}
