/*
 * Gesture delegate contract for TouchScript: an implementation decides which touches reach a
 * gesture, which gestures may recognize together, and whether a gesture may begin recognizing at
 * all. Each method answers with a bool.
 */
using AOT;
using TouchScript.Gestures;
using UnityEngine;

namespace TouchScript
{
    /// <summary>
    /// All three calls are yes-or-no answers about the gestures and touch passed in; the interface
    /// holds no state, so any rule state lives in the implementation.
    /// </summary>
    public interface IGestureDelegate
    {
        /// <summary>
        /// Determines whether gesture should receive the touch.
        /// </summary>
        /// <param name="gesture">The gesture.</param>
        /// <param name="touch">The touch.</param>
        /// <returns>true if gesture should receive the touch; otherwise false</returns>
        bool ShouldReceiveTouch(Gesture gesture, ITouch touch);

        /// <summary>
        /// Determines whether gesture should recognize simultaneously with another gesture.
        /// </summary>
        /// <param name="first">The first gesture.</param>
        /// <param name="second">The second gesture.</param>
        /// <returns>true if the gestures should be allowed to recognize simultaneously; otherwise false</returns>
        bool ShouldRecognizeSimultaneously(Gesture first, Gesture second);

        /// <summary>
        /// Determines whether gesture should begin recognition.
        /// </summary>
        /// <param name="gesture">The gesture to recognize.</param>
        /// <returns>true if the gesture should begin recogition; otherwise false</returns>
        bool ShouldBegin(Gesture gesture);
    }
}
