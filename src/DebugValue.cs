public static class DebugValue
{
    // Nonzero forces every car spawn to load "Car_" + this number.
    public static int speedCar = 0;
}
