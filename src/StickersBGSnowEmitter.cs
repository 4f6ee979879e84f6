/*
 * Spawns falling snow. StickerSnowEmitter clones its snowflake template under itself every 0.01 to
 * 0.2 seconds, at y 1567 and a random whole x from -1500 to 1499. Each StickerSnowflake picks a
 * scale from 0.5 to 1, moves down every frame by 2 plus twice that scale, and destroys itself once
 * below y -50.
 */
using UnityEngine;

public class StickerSnowEmitter : MonoBehaviour
{
    public StickerSnowflake snowflake;
    private float spawnTimer;
    private int spawnMaxLeft = -1500;
    private int spawnMaxRight = 1500;

    // Use this for initialization
    void Start()
    {
        resetSpawnTimer();
    }

    private void resetSpawnTimer()
    {
        spawnTimer = UnityEngine.Random.Range(0.01f, 0.2f);
    }

    private void spawnSnowflake()
    {
        StickerSnowflake sf = Instantiate(snowflake) as StickerSnowflake;
        sf.transform.parent = transform;
        Vector3 startingPos = new Vector3(UnityEngine.Random.Range(spawnMaxLeft, spawnMaxRight), 1567, 0);
        sf.transform.localPosition = startingPos;
    }
    
    // Update is called once per frame
    void Update()
    {
        if (spawnTimer < 0)
        {
            spawnSnowflake();
            resetSpawnTimer();
        }
        else
        {
            spawnTimer -= Time.deltaTime;
        }
    }
}

public class StickerSnowflake : MonoBehaviour
{
    float fallSpeedY;
    float fallSpeedX;

    // Use this for initialization
    void Start()
    {
        float randomScale = UnityEngine.Random.Range(0.5f, 1.0f);
        transform.localScale = new Vector3(randomScale, randomScale, 1);
        // Larger flakes fall faster: scale 0.75 gives a step of 3.5 units per frame, applied in
        // Update without Time.deltaTime.
        fallSpeedY = -(2.0f + (randomScale) * 2.0f);
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 currentPos = transform.localPosition;

        if (currentPos.y < -50)
        {
            Destroy(this.gameObject);
        }
        else
        {
            Vector3 newPos = new Vector3(currentPos.x + fallSpeedX, currentPos.y + fallSpeedY, currentPos.z);
            transform.localPosition = newPos;
        }
    }
}
