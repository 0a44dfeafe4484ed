/*
 * Holds a target object, an animation name and an integer defaulting to -1; it has no methods.
 */
using UnityEngine;

public class objectAnima : MonoBehaviour
{
    public GameObject _object;
    public string _anima;
    public int _animaInt = -1;
}
