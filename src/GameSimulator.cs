// Stand-in for the game's race simulation: a point-mass car with drag races the distance; the search finds the engine multiplier for a target time.
using System;
using UnityEngine;

public class GameSimulator {
    private const double BaseAcceleration = 6;  // m/s^2 at engine multiplier 100
    private const double Drag = 0.0008;         // per metre
    private const double Step = 0.001;          // seconds

    private double distance;
    private double reactionTime;

    public void Setup(CarParams carParams, RaceDistance distance, int seed) {
        this.distance = distance == RaceDistance.Half ? 804.672 : 402.336;
        // A negative seed means a perfect launch; otherwise the seed fixes the reaction time.
        reactionTime = seed < 0 ? 0 : new System.Random(seed).Next(100, 300) / 1000.0;
    }

    // targetTheta is the wanted race time in milliseconds; returns the multiplier (percent) that comes closest.
    public int FindBestEngineMult(int targetTheta) {
        if (distance <= 0) throw new InvalidOperationException("GameSimulator.Setup was not called");
        int low = 1, high = 1000;
        // Race time falls as the multiplier grows, so bisect for the first multiplier at or under the target.
        while (low < high) {
            int mid = (low + high) / 2;
            if (RaceTimeMs(mid) > targetTheta) low = mid + 1;
            else high = mid;
        }
        int best = low;
        if (best > 1 && Math.Abs(RaceTimeMs(best - 1) - targetTheta) < Math.Abs(RaceTimeMs(best) - targetTheta))
            best--;
        Debug.Log("GameSimulator: engine multiplier " + best + " runs " + RaceTimeMs(best) + " ms (target " + targetTheta + " ms)");
        return best;
    }

    private int RaceTimeMs(int engineMult) {
        double acceleration = BaseAcceleration * engineMult / 100.0;
        double position = 0, speed = 0, time = reactionTime;
        while (position < distance) {
            speed += (acceleration - Drag * speed * speed) * Step;
            position += speed * Step;
            time += Step;
        }
        return (int)Math.Round(time * 1000);
    }
}
