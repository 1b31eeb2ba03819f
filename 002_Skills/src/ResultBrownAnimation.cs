/// <summary>
/// Starts and stops one assigned Animation component on request.
/// </summary>
public class ResultBrownAnimation : UnityEngine.MonoBehaviour {
    public UnityEngine.Animation _brown;
    public void PlayAnimate() {
        _brown.Play();
    }
    public void StopAnimate() {
        _brown.Stop();
    }
}
