/*
 * Runs the fishing hook: it waits anchored to the fisher's rod tip, gains physics only once cast,
 * then tracks what bites it. Setup attaches it to the rod; a MessageHookShot calls Cast, which
 * unlocks the hook and lazily builds a Rigidbody2D plus a separate swivel body hinged to it, then
 * launches both. Each physics step switches drag and gravity between water and air values, skips
 * splashes while something is hooked, and refills the air dash when in water. A bite sets the
 * hooked entity, which blocks dashing and adds mass; a line break from its own fisher detaches the
 * hook and destroys it.
 */
using UnityEngine;

public class HookEntity : GameEntity, IFishFood
{
    Transform _target;
    Rigidbody2D _swivel;

    /// <summary>
    /// Set by a MessageFishBite; null means the hook is free for fish and for dashing.
    /// </summary>
    Entity _hookedEntity;

    public Rigidbody2D Swivel {
        get {
            return _swivel;
        }
    }

    public Rigidbody2D Body {
        get {
            return _body;
        }
    }

    public Transform Target {
        get {
            return _target;
        }
    }

    public FisherEntity Fisher {
        get;
        private set;
    }

    public Gear Bait {
        get;
        private set;
    }

    public bool IsAttractingSpecificFish {
        get;
        set;
    }

    public Vector2 Velocity {
        get {
            return _body != null ? _body.velocity : Vector2.zero;
        }
    }

    public Rarity GetFoodRarity() {
        return Bait.Rarity;
    }

    public FoodType GetFoodType() {
        return Bait.Config.FoodType;
    }

    public string GetFoodWorldId() {
        return Bait.Config.WorldId;
    }

    public bool IsAvailable() {
        return _hookedEntity == null;
    }

    public Entity GetHookedEntity() {
        return _hookedEntity;
    }

    public HookEntity Setup(FisherEntity fisher, Gear bait) {
        Fisher = fisher;
        Bait = bait;
        ResetPosition();
        return this;
    }

    void ResetPosition() {
        _transform.parent = Fisher.GetRodTipAnchor();
        _transform.localPosition = Vector3.zero;
        _transform.rotation = Quaternion.identity;
    }

    bool _physicsWasSetUp;

    void SetupPhysics() {
        // Runs at most once, so later casts reuse the same bodies.
        if (_physicsWasSetUp) {
            return;
        }
        _physicsWasSetUp = true;
        _body = gameObject.AddComponent<Rigidbody2D>();
        _body.mass = _bodyMass;
        _body.constraints = RigidbodyConstraints2D.None;
        _body.interpolation = RigidbodyInterpolation2D.Interpolate;
        _body.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
        // The first child collider marks the hook's target point; the centre of mass is that local
        // position scaled by 0.5.
        _target = GetComponentInChildren<Collider2D>().transform;
        _body.centerOfMass = _target.localPosition * _bodyMass;
        var swivel = new GameObject("Swivel");
        swivel.transform.position = _transform.position;
        _swivel = swivel.AddComponent<Rigidbody2D>();
        _swivel.mass = _swivelMass;
        var hinge = swivel.AddComponent<HingeJoint2D>();
        hinge.connectedBody = _body;
        UpdateBodyPhysics();
    }

    protected override void OnEnable() {
        GameEvents.GearVisualsChangedEvent += OnGearVisualsChanged;
        base.OnEnable();
    }

    protected override void OnDisable() {
        GameEvents.GearVisualsChangedEvent -= OnGearVisualsChanged;
        base.OnDisable();
    }

    public void Destroy() {
        Destroy(gameObject);
    }

    void OnDestroy() {
        // The swivel is a separate unparented object, so it has to be removed here explicitly.
        if (_swivel != null) {
            Destroy(_swivel.gameObject);
        }
    }

    void OnGearVisualsChanged(GearType gear) {
        // A rod change re-parents the hook to the new rod tip anchor, as long as a fisher is still
        // set.
        if (gear == GearType.rod) {
            if (Fisher != null) {
                ResetPosition();
            }
        }
    }

    public override void OnMessage(Message message) {
        if (message is MessageFishBite && message.To == this) {
            _hookedEntity = message.From;
        } else if (message is MessageHookShot && message.To == this) {
            var msg = message as MessageHookShot;
            Cast(msg.Velocity);
        } else if (message is MessageHookDashInput) {
            var msg = message as MessageHookDashInput;
            Dash(msg.Direction, msg.Power);
        } else if (message is MessageLineBreak && message.To == this && message.From == Fisher) {
            Fisher = null;
            if (_hookedEntity != null) {
                if (_hookedEntity is FishEntity) {
                    var fish = _hookedEntity as FishEntity;
                    var hookRenderers = GetComponentsInChildren<SpriteRenderer>();
                    foreach (var hookRenderer in hookRenderers) {
                        hookRenderer.transform.parent = fish._pivot;
                    }
                }
            }
            Destroy();
        }
    }

    bool _locked = true;

    void Cast(Vector2 velocity) {
        // Unlocking comes before SetupPhysics so that its UpdateBodyPhysics call applies water or
        // air settings instead of zeroing velocity.
        _locked = false;
        SetupPhysics();
        _swivel.velocity = velocity;
        _body.velocity = velocity;
        ResetAirDashCount();
    }

    void MaybeResetAirDashCount () {
        if (IsInWater()) {
            ResetAirDashCount();
        }
    }

    void ResetAirDashCount () {
        _airDashCount = 0;
    }

    void Dash(Vector2 dir, float power) {
        if (!IsAvailable()) {
            return;
        }
        if (!IsInWater()) {
            // Out of water only one dash is allowed until being in water or a new cast resets the
            // count.
            if (_airDashCount >= 1) {
                return;
            }
            _airDashCount++;
        }
        // Example: direction (1,0) at power 0.5 gives a velocity of (10,0).
        var dashVel = dir * power * _dashVelocityFactor;
        if (_physicsWasSetUp) {
            _swivel.velocity = dashVel;
            _body.velocity = dashVel;
            Message.Send(new MessageHookDash(this, null));
        }
    }

    // Physics values
    const float _bodyMass = 0.5f;
    const float _swivelMass = 0.5f;

    const float _bodyWaterDrag = 4;
    const float _bodyAirDrag = 0.5f;

    const float _swivelWaterDrag = 4;
    const float _swivelAirDrag = 1f;

    const float _bodyAirAngularDrag = 40f;
    const float _bodyWaterAngularDrag = 80f;

    const float _bodyWaterGravityScale = 0.5f;
    const float _bodyAirGravityScale = 1;

    const float _swivelWaterGravityScale = 0.45f;
    const float _swivelAirGravityScale = 0.9f;
    const float _dashVelocityFactor = 20;

    int _airDashCount;

    void UpdateBodyPhysics() {
        if (!_physicsWasSetUp) {
            return;
        }

        // Before a cast both bodies are held still with no gravity.
        if (_locked) {
            _swivel.velocity = Vector3.zero;
            _swivel.gravityScale = 0;

            _body.velocity = Vector3.zero;
            _body.gravityScale = 0;

            return;
        }

        if (IsInWater()) {
            _swivel.drag = _swivelWaterDrag;
            _swivel.gravityScale = _swivelWaterGravityScale;

            _body.drag = _bodyWaterDrag;
            _body.gravityScale = _bodyWaterGravityScale;
            _body.angularDrag = _bodyWaterAngularDrag;
        } else {
            _swivel.drag = _swivelAirDrag;
            _swivel.gravityScale = _swivelAirGravityScale;

            _body.drag = _bodyAirDrag;
            _body.gravityScale = _bodyAirGravityScale;
            _body.angularDrag = _bodyAirAngularDrag;
        }

    }
        
    protected override void CheckForSplash() {
        // No splash while something is hooked.
        if (_hookedEntity != null) {
            return;
        }
        base.CheckForSplash();
    }

    void FixedUpdate() {
        UpdateBodyPhysics();
        CheckForSplash();
        MaybeResetAirDashCount();
    }

    public Vector2 GetNextPosition() {
        if (_physicsWasSetUp) {
            var velocity = _swivel.velocity;
            // Predicts one frame ahead from the swivel's velocity, not the body's.
            return Position + velocity * Time.deltaTime;
        }
        return Position;
    }

    public float GetTotalMass() {
        if (_physicsWasSetUp) {
            // Hook and swivel add up to 1; a hooked body of mass 2 gives 3. Before physics exists
            // it also reports 1.
            var mass = _body.mass + _swivel.mass;

            if (_hookedEntity != null) {
                var hookedEntityBody = _hookedEntity.GetComponent<Rigidbody2D>();
                mass += hookedEntityBody.mass;
            }

            return mass;
        }
        return 1;
    }

    public void ApplyForce(Vector2 force) {
        if (_physicsWasSetUp) {
            // Force goes to the swivel, which the hinge passes on to the hook body.
            _swivel.AddForce(force);
        }
    }

    public void Zap() {
        var hookedEntity = GetHookedEntity();
        if (hookedEntity != null) {
            // Clearing the hooked entity after the message frees the hook again.
            Message.Send(new MessagePowerupZap(this, hookedEntity));
            _hookedEntity = null;
        }
    }
}
