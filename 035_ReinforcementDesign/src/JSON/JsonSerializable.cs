namespace ReinforcementDesign.JSON
{
    /**
     * Abstract JSON type
     **/
    public interface JsonSerializable
    {
        JsonValue toJSON();
    }
}
