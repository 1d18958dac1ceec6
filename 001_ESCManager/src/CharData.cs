/*
 * Contract for characteristic records giving field names and values as text.
 */
namespace ESCManager
{
    public interface CharData
    {
        string GetStringNames();
        string GetStringValues();
    }
}
