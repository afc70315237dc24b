/*
 * Holds inspector references for a banner's ray point, layer mask, renderer and texture, and
 * defines no methods.
 */
using UnityEngine;

public class BannerUpdate : MonoBehaviour
{
    public Transform bannerRayPoint;
    public LayerMask layerMask;
    public Renderer rend;
    public Texture2D texture;
    bool isSetBanner;
}
