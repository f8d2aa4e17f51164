// Stand-in for the grayscale image effect on the main camera: the renderer isn't rebuilt, so it is
// a component that is enabled or not.
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour { }
