// Stand-in for NGUI, an engine add-on that no registry serves: only the members this project calls.
using UnityEngine;

public class UITexture : MonoBehaviour {
    public Texture mainTexture;
}

public class UITweener : MonoBehaviour {
    public float tweenFactor;

    public void ResetToBeginning() {
        tweenFactor = 0f;
    }

    public void PlayForward() {
        enabled = true;
    }
}

public class TweenPosition : UITweener { }

public class TweenRotation : UITweener { }
