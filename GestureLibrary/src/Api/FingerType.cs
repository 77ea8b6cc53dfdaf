/*
 * Hand pose categories; Undef is the first member, so it is the default value.
 */
namespace GestureLibrary.Api {
    public enum FingerType {
        Undef, Close, OnenFinger1, OnenFinger5, OnenVictory, OnenDown
    }
}
