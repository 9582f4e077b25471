/*
 * Tracks the destructible boxes under this object. At Start it gathers every child BoxController,
 * gives each a back-reference and records the starting count. Boxes report their own removal and
 * request star particles here, and IsConstructionDestroyedEnough compares the remaining count with
 * that starting count.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoxConstructionController : MonoBehaviour
{
    private List<BoxController> boxes;
    private int maxBoxesCount;

    private GameObject starsParticlesPrefab;

    private void Awake()
    {
        boxes = new List<BoxController>();
        starsParticlesPrefab = Resources.Load("Prefabs/points_stars") as GameObject;
    }

    // Start is called before the first frame update
    void Start()
    {
        GetAllBoxesInConstruction();

        maxBoxesCount = boxes.Count;
    }

    private void GetAllBoxesInConstruction()
    {
        BoxController[] boxesInBoxConstruction = GetComponentsInChildren<BoxController>();
        boxes = new List<BoxController>(boxesInBoxConstruction);

        //Para que todos as caixas saibam qual é o construtor
        foreach(BoxController box in boxes)
        {
            box.ConstructionController = this;
        }
    }

    public void OnBoxDestroyed(BoxController box)
    {
        boxes.Remove(box);
    }

    public void SpawnStarsParticles(Vector3 position)
    {
        GameObject particleObject = Instantiate(starsParticlesPrefab, transform);
        particleObject.transform.position = position;
    }

    public bool IsConstructionDestroyedEnough()
    {
        Debug.Log(boxes.Count + " : " + maxBoxesCount);
        // Example: 10 boxes at Start give a threshold of 8, so this becomes true once 3 have been
        // removed; with no boxes it stays false.
        if (boxes.Count < maxBoxesCount * 0.8f)//80% destroyed
            return true;

        return false;
    }
}
