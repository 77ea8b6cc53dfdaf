/*
 * Activity states stored per joint through the Status property of IJoint.
 */
namespace GestureLibrary.Api {
    public enum ActivitiStatus {
        Undef , Moving, Pause, Gesture
    }
}
