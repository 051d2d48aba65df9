/*
 * Plain class with a single public string field initialised to "RAWR".
 */
using UnityEngine;

public class Rawr {
    public string baw = "RAWR";
}
