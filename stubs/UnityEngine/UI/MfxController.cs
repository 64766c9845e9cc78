// Stands in for the QFX MFX visual-effects asset: the controller keeps the values the game sets;
// there is no shader to drive here.
namespace QFX.MFX
{
    public class MfxController : UnityEngine.MonoBehaviour
    {
        public float hpValue = 1;
        public void HpValue(float value) => hpValue = value;
        /// <summary>Plays the effect again; nothing is drawn here.</summary>
        public void Set() { }
    }
}
