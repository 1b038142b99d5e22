/*
 * Tracks the player's lane as an integer index clamped to a range symmetric around zero, and
 * decides whether a lane change may happen or continue.
 */
using UnityEngine;

public class RoadChecker
{
    int mCurrentIndex;
    int mHalfRoadSize;
    int mLastIndex;
    int mLastChangeSide;
    public RoadChecker()
    {
        // Lanes run from -mHalfRoadSize to mHalfRoadSize, so a count of 3 gives lanes -2 to 2.
        mHalfRoadSize = RoadDefine.PRECREATE_ROAD_COUNT - 1;
    }

    public int pCurrentIndex
    {
        get { return mCurrentIndex; }
        set { mCurrentIndex = value; }
    }

    public int pLastChangeSide
    {
        get { return mLastChangeSide; }
    }


    public bool ChangeSide(int side)
    {
        mCurrentIndex = Mathf.Clamp(mCurrentIndex + side, -mHalfRoadSize, mHalfRoadSize);
        // A move clamped at the edge leaves the index unchanged and returns false, while side 0
        // always returns true.
        if (mCurrentIndex != mLastIndex || side == 0)
        {
            mLastIndex = mCurrentIndex;
            mLastChangeSide = side;
            return true;
        }
		return false;
    }

    public bool IsMaxLeftSide()
    {
        return mCurrentIndex == -mHalfRoadSize;
    }

    public bool IsMaxRightSide()
    {
        return mCurrentIndex == mHalfRoadSize;
    }

    public bool CanGoOnChange(Vector3 currentPos, int side)
    {
        if (!MathLib.SameSign(mLastChangeSide, side))
        {
            return true;
        }
        float dis = Misc.Abs(currentPos.x - mCurrentIndex * RoadDefine.ROAD_SIDE_WIDTH);
        // A change in the same direction is allowed only once x is within half a lane width of the
        // current lane's centre.
        if (dis < RoadDefine.ROAD_SIDE_WIDTH/2)
        {
            return true;
        }
        return false;
    }

    public void ResetRoadPos(Vector3 pos)
    {
        mCurrentIndex = Mathf.RoundToInt(pos.x / RoadDefine.ROAD_SIDE_WIDTH);
        mLastIndex = mCurrentIndex;
        mLastChangeSide = 0;
    }
}
