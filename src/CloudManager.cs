/*
 * Spawns a random number of clouds when the scene starts. The coroutine picks a count, then
 * creates that many prefabs chosen at random from go_glouds. Each one is placed at this object's
 * position and parented to it.
 */
using UnityEngine;
using System.Collections;

public class CloudManager : MonoBehaviour
{
    public GameObject[] go_glouds;
    private int countClouds = 8;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(InstantiateClouds());
    }

    IEnumerator InstantiateClouds()
    {
        // Random.Range with int bounds excludes the upper bound, so this gives 0 to 7 clouds and
        // replaces the initial 8.
        countClouds = Random.Range(0, 8);

        for (int i = 0; i < countClouds; i++)
        {
            var go = Instantiate(go_glouds[Random.Range(0, go_glouds.Length)], this.transform.position, Quaternion.identity);
            go.transform.SetParent(this.transform);
        }
        yield return new WaitForSeconds(1f);
    }
}
