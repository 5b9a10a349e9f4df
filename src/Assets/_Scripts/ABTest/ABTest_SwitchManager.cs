/*
 * Declares an empty plain C# class with no fields or methods.
 */
using UnityEngine;

public class ABTest_SwitchManager {
}
