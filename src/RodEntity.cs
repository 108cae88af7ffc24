/*
 * A rod entity that holds tip and reel anchors and swaps its attached reel.
 */
using UnityEngine;

public class RodEntity : Entity
{
    public Transform _tipAnchor;
    public Transform _reelAnchor;
    public ReelEntity Reel {
        get;
        private set;
    }

    protected override void OnAwake() {
    }

    protected override void OnStart() {
    }

    public override void OnMessage(Message message) {
    }

    public void UpdateReel(ReelEntity reel) {
        // A null reel is ignored; otherwise the old reel object is destroyed and the new one sits
        // at the reel anchor's origin.
        if (reel != null) {
            if (Reel != null) {
                Destroy(Reel.gameObject);
            }
            reel.transform.SetParent(_reelAnchor, false);
            reel.transform.localPosition = Vector3.zero;
            Reel = reel;
        }
    }
}
