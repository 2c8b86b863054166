/*
 * Shrinks a negative delta so currentAmount plus the delta stops at floor: with current 3, delta
 * -5 and floor 0 it returns -3.
 */
namespace BravoNor.Core.Systems {
    public class FloorDeltaCalculator {
        public static int FloorDelta (int incomingDelta, int currentAmount, int floor) {
            int resultAmount = currentAmount + incomingDelta;
            if (resultAmount >= floor) {
                return incomingDelta;
            }
            return incomingDelta - (resultAmount - floor);
        }
    }
}
