/*
 * Declares an empty Utilities class that carries no fields or behaviour.
 */
namespace Utilities {
    public class ProtocolElement {
    }
}
