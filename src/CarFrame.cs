/*
 * Records a car's speed, position and total elapsed time as FInt values, all set together by the
 * constructor.
 */
using System;

[Serializable]
public struct CarFrame
{

    public FInt speed;
    public FInt position;
    public FInt totalTime;

    public CarFrame(FInt speed, FInt position, FInt totalTime)
    {
        this.speed = speed;
        this.position = position;
        this.totalTime = totalTime;
    }
}
