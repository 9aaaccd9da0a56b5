/*
 * Spawns one random power-up from the object pool at this object's position, 0.1 s after Start or
 * Reset. Recovery stops any spawn that is still waiting.
 */
using System.Collections;
using UnityEngine;

public class RandomPowerUpProp : Unit
{
    // Use this for initialization
    void Start()
    {
        StartCoroutine(RandomProp());
    }

    public override void Reset()
    {
        StartCoroutine(RandomProp());
    }

    IEnumerator RandomProp()
    {
        yield return new WaitForSeconds(0.1f);
        // Random.Range with ints excludes 10, so the values are 0 to 9. Values 0, 7, 8 and 9 give
        // "powerUp_200", as does 1 outside classic mode. That is a 4 or 5 in 10 chance.
        int value = Random.Range(0, 10);
        string id = "powerUp_200";
        switch (value)
        {
            case 0:
                id = "powerUp_200";
                break;
            case 1:
                if (GameAttribute.gameType == GameAttribute.GameType.CLASSIC)
                    id = "powerUp_201";
                else
                    id = "powerUp_200";
                break;
            case 2:
                id = "powerUp_202";
                break;
            case 3:
                id = "powerUp_203";
                break;
            case 4:
                id = "powerUp_300"; //HP
                break;
            case 5:
                id = "powerUp_301"; //MP
                break;
            case 6:
                id = "powerUp_302"; //Kill
                break;
            default:
                id = "powerUp_200";
                break;
        }
        GameObject p = ObjectPool.GetObsObj(id);
        p.transform.position = transform.position;
    }

    public override void Recovery()
    {
        // Stopping here keeps a recycled holder from spawning a power-up after it has been taken
        // away.
        StopAllCoroutines();
    }
}
