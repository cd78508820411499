/*
 * Validation outcomes that rise from Ok (0) through Suggestion to Error (2).
 */
namespace GUISDK
{
    public enum ValidationStatus
    {
        Ok,
        Suggestion,
        Error
    }
}
