/*
 * Declares three enums. ViweDrawings is int-backed with Front fixed at 0, so its six views number
 * 0 through 5 in declaration order.
 */
using UnityEngine;
public enum ViweDrawings : int
{
    Front=0,
    Right,
    Back,
    Feft,
    Top,
    Botton,


}
public enum AnchorsCoordinateSystem
{
    Default,
    AsChildOfCanvas,
    ScreenSpacePixels,
    AsRect,
    OutsideContainer,
    OutsideCanvas,
    InsideCanvas,
}

public enum CoordinateSystem
{
    IgnoreAnchorsAndPivot,
    IgnoreAnchorsAndPivotNormalized,
    AsChildOfCanvas,
    AsChildOfCanvasNormalized,
    ScreenSpacePixels,
}
