/*
 * A bare entity: its awake, start and message handlers do nothing.
 */
using UnityEngine;

public class ReelEntity : Entity
{
    protected override void OnAwake() {
    }

    protected override void OnStart() {
    }

    public override void OnMessage(Message message) {
    }
}
