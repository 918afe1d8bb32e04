// Stand-in for the standard assets' bloom image effect, a renderer: a script that is only switched
// on and off.
namespace UnityStandardAssets.ImageEffects
{
	public class BloomOptimized : UnityEngine.MonoBehaviour { }
}
