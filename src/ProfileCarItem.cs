/*
 * Shows a car's name, rating and optionally its best time in three text labels; the two-argument
 * Set leaves bestTimeDisplay untouched.
 */
using UnityEngine;

public class ProfileCarItem : MonoBehaviour {

	public TextMesh nameDisplay;
	public TextMesh ratingDisplay;
	public TextMesh bestTimeDisplay;

    public void Set(string name, string rating)
    {
        nameDisplay.text = name;
        ratingDisplay.text = rating;
    }

    public void Set(string name, string rating, string bestTime)
    {
        nameDisplay.text = name;
        ratingDisplay.text = rating;
        bestTimeDisplay.text = bestTime;
    }
}
