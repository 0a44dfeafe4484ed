// Stand-in for the PolyNav path-finding asset's agent: the stand-in world has no obstacles, so the straight line
// to the goal is the path. While enabled, it walks its transform there at maxSpeed and stops on it.
using UnityEngine;

public class PolyNavAgent : MonoBehaviour
{
    public float maxSpeed = 3.5f;
    Vector2 _goal;
    bool _moving;

    public void SetDestination(Vector2 goal)
    {
        _goal = goal;
        _moving = true;
    }

    void Update()
    {
        if (!_moving) return;
        Vector2 _way = _goal - (Vector2)transform.position;
        float _step = maxSpeed * Time.deltaTime;
        _moving = _way.magnitude > _step;
        Vector2 _next = _moving ? (Vector2)transform.position + _way.normalized * _step : _goal;
        transform.position = new Vector3(_next.x, _next.y, transform.position.z);
    }
}
