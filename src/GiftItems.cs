/*
 * Opens a gift once. The first call spawns one random item above the gift and pushes it upward;
 * later calls do nothing because giftOpened stays true.
 */
using UnityEngine;

public class GiftItems : MonoBehaviour
{
    public GameObject[] items;
    private bool giftOpened = false;

    public void InstantiateNewItem()
    {
        if (!giftOpened)
        {
            int r = Random.Range(0, items.Length);

            Vector2 pos = transform.position;
            pos.y += 1.2f;

            GameObject go = Instantiate(items[r], pos, Quaternion.identity);
            go.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            go.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 200);
            // Copying the prefab name drops the "(Clone)" suffix, so name checks such as the item
            // ids in PlayerControllerPower still match.
            go.name = items[r].name;
            giftOpened = true;
        }
    }
}
