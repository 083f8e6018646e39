/*
 * Parse result for an email address that adds nothing to the base status and reason.
 */
namespace CsLib {
    public class ResultOfParseForEmailAddress : ResultOfParse {
    }
} // namespace
