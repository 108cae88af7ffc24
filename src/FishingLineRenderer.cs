/*
 * Draws a sagging fishing line between a rod transform and a hook body by simulating a small 2D
 * physics chain. Setup supplies the rod and hook and must run before Start, which builds two
 * kinematic follow bodies, six free mid bodies and a chain of distance joints between them. Each
 * physics step pins the follow bodies to the rod and hook and resizes the joints. Each LateUpdate
 * copies the body positions into a vertex list and draws it with Vectrosity. A picture-preparation
 * event forces both steps at once.
 */
using UnityEngine;
using System.Collections.Generic;
using Vectrosity;

public class FishingLineRenderer : MonoBehaviour
{
    Transform _rod;
    Rigidbody2D _hook;
    Transform _rodFollow;
    Transform _hookFollow;

    public Texture _fishingLineTexture;

    const float Tightness = 0.8f;
    const int MidPointCount = 6;
    /// <summary>
    /// Nine vertices: the rod follow point and rod body, five of the six mid bodies, then the hook
    /// body and hook follow point.
    /// </summary>
    const int LinePointCount = MidPointCount + 2 + 1;
    const float LineGravityScale = 0.1f;

    Rigidbody2D _rodBody;
    Rigidbody2D _hookBody;

    List<Rigidbody2D> _midBodies = new List<Rigidbody2D>();
    List<DistanceJoint2D> _joints = new List<DistanceJoint2D>();

    List<Vector3> _lineVertices;
    VectorLine _line;

    public void Setup(Transform rod, Rigidbody2D hook) {
        _rod = rod;
        _hook = hook;
    }

    void OnEnable() {
        GameEvents.PreparePictureEvent += OnPreparePicture;
    }

    public void OnDisable() {
        GameEvents.PreparePictureEvent -= OnPreparePicture;
        VectorLine.Destroy(ref _line);
    }

    void Start() {
        VectorLine.SetCamera3D(Singleton<GameManager>.Instance.Camera.GetCamera());
        VectorLine.canvas.gameObject.layer = 0;

        _lineVertices = new List<Vector3>();
        for (int i = 0; i < LinePointCount; i++) {
            _lineVertices.Add(Vector3.zero);
        }
        _line = new VectorLine("Fishing Line", _lineVertices, _fishingLineTexture, 5f, LineType.Continuous);
        _line.layer = 0;

        _rodFollow = new GameObject("RodFollow").transform;
        _rodFollow.transform.parent = transform;
        _rodFollow.position = _rod.position;
        _rodBody = _rodFollow.gameObject.AddComponent<Rigidbody2D>();
        _rodBody.isKinematic = true;

        _hookFollow = new GameObject("HookFollow").transform;
        _hookFollow.transform.parent = transform;
        _hookFollow.position = _hook.position;
        _hookBody = _hookFollow.gameObject.AddComponent<Rigidbody2D>();
        _hookBody.isKinematic = true;

        int midPoints = MidPointCount;
        for (int i = 0; i < midPoints; i++) {
            var mid = new GameObject("Mid" + i);
            mid.transform.parent = transform;
            // Mids are spread at i/7 along the rod-to-hook segment, so Mid0 starts exactly on the
            // rod point.
            mid.transform.position = Vector3.Lerp(_rodFollow.position, _hookFollow.position, i / (midPoints + 1f));
            var body = mid.AddComponent<Rigidbody2D>();
            body.gravityScale = LineGravityScale;
            _midBodies.Add(body);
        }

        var previousBody = _rodBody;
        // Seven joints link the rod, the six mids and the hook in order; each joint lives on the
        // earlier body of its pair.
        for (int i = 0; i <= midPoints; i++) {
            var body = i == midPoints ? _hookBody : _midBodies[i];
            var joint = previousBody.gameObject.AddComponent<DistanceJoint2D>();
            joint.connectedBody = body;
            _joints.Add(joint);
            previousBody = body;
        }
    }

    void FixedUpdate() {
        UpdatePositions();
    }

    void LateUpdate() {
        BuildVertexListAndDraw();
    }

    void UpdatePositions() {
        if (_hook != null) {
            if (_rod != null) {
                _rodFollow.position = _rod.position;
            } else {
                // With the rod gone, its follow body is handed to the simulation so that end of
                // the line can move freely.
                _rodBody.isKinematic = false;
            }
            _hookFollow.position = _hook.position;

            // Example: rod and hook 7 apart gives 5.6, split over 7 joints as 0.8 each.
            float tightDist = (_hookBody.position - _rodBody.position).magnitude * Tightness;
            float jointDistance = tightDist / _joints.Count;

            for (int i = 0; i < _joints.Count; i++) {
                _joints[i].distance = jointDistance;
            }
        }
    }

    void BuildVertexListAndDraw() {
        int vIndex = 0;
        _lineVertices[vIndex++] = _rodFollow.position;
        _lineVertices[vIndex++] = _rodBody.position;
        bool skippedFirst = false;
        // The first mid is skipped so the writes fill exactly LinePointCount slots.
        foreach (var body in _midBodies) {
            if (skippedFirst) {
                _lineVertices[vIndex++] = body.position;
            }
            skippedFirst = true;
        }
        _lineVertices[vIndex++] = _hookBody.position;
        _lineVertices[vIndex++] = _hookFollow.position;
        if (_line != null) {
            _line.Draw3D();
        }
    }

    void OnPreparePicture() {
        UpdatePositions();
        BuildVertexListAndDraw();
    }
}
