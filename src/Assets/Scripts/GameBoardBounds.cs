/*
 * Holds the four edges of the play area as plain serializable fields. GameBoard reads them to
 * spawn, drop and clamp objects, and ToString prints them in top, bottom, left, right order.
 */
using System;

namespace Assets.Scripts
{
    [Serializable]
    public class GameBoardBounds
    {
        public float TopBound;
        public float LeftBound;
        public float RightBound;
        public float BottomBound;

        public GameBoardBounds(float topBound, float leftBound, float rightBound, float bottomBound)
        {
            TopBound = topBound;
            LeftBound = leftBound;
            RightBound = rightBound;
            BottomBound = bottomBound;
        }

        public override string ToString()
        {
            return string.Format("Top {0}, Bottom {1}, Left {2}, Right {3}", TopBound, BottomBound, LeftBound, RightBound);
        }
    }
}
