/*
 * Moves a roadside object along the curved road of the car game as the car drives. It takes its
 * side and start point from an attached CarTree, and when it starts it resets the car game's spawn
 * delay for its side. Each frame it grows and shifts itself based on the distance covered and on
 * the road curve at that distance.
 */
using UnityEngine;

public class RoadsideObject : MonoBehaviour
{
    GameInTheCar gameInTheCar;
    CarRoad roadObject;

    CarTree tree;
    float smallScale = 0f;

    public string roadSide = string.Empty;
    public float distance = 0f;
    public Vector3 startPosition;
    public float sideMove;

    void Start()
    {
        gameInTheCar = FindObjectOfType(typeof(GameInTheCar)) as GameInTheCar;

        distance = 0;
        smallScale = 0;

        tree = GetComponent<CarTree>();

        if (tree)
        {
            roadSide = tree.roadSide;
            startPosition = tree.currentPosStart;
        }

        roadObject = FindObjectOfType(typeof(CarRoad)) as CarRoad;

        if (roadSide == "left")
        {
            gameInTheCar.spawnDelay[0] = gameInTheCar.setSpawnDelay;
        }
        if (roadSide == "right")
        {
            gameInTheCar.spawnDelay[1] = gameInTheCar.setSpawnDelay;
        }

    }

    void Update()
    {
        Move(gameInTheCar.carSpeed * Time.deltaTime);
    }

    public void Move(float amount)
    {
        distance += amount;
        // Scale grows with distance and is capped at 0.1 from distance 20 on; for example, a
        // distance of 10 gives 0.05. The curve then adds smallMove / 600 on top.
        smallScale = distance / 200f;

        if (smallScale > 0.1f)
        {
            smallScale = 0.1f;
        }

        float smallMove;
        smallMove = roadObject.CurveFromDistance(distance);
        float s = smallScale + smallMove / 600f;

        transform.localScale = new Vector3(s, s, 1f);
        transform.localPosition = startPosition + new Vector3(sideMove * smallMove, -smallMove, -distance);
    }
}
