/*
 * Names the two screen edges a banner ad can be shown at.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public enum BannerPosition
{
    TOP,
    BOTTOM
}
