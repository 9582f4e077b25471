/*
 * Lets a builder stack boxes. A translucent preview box moves one box width per W, A, S or D press
 * along world axes and sits on whatever surface lies below it. Space places a real, randomized box
 * at the preview's spot. The grid step and stacking height come from the preview's scale, read
 * once in Awake.
 */
using UnityEngine;

public class HomeCreator : MonoBehaviour
{
    public GameObject boxPrefab;
    private GameObject boxSpawnPreview;

    private Material standardBoxMaterial;

    private Vector3 currentBoxSpawnPosition;
    private float boxSpawnVerticalOffset; //Altura da box, scale
    private float boxSpawnHorizontalOffset; //largura da box, scale
    private Vector3 lastBoxSpawnPreviewDirection;

    private void Awake()
    {
        currentBoxSpawnPosition = transform.position;
        boxSpawnPreview = Instantiate(boxPrefab, transform);
        boxSpawnPreview.transform.position = currentBoxSpawnPosition;//Primeira Box

        ChangeBoxSpawnPreviewMaterial();

        // These values are read once and used as fixed step sizes for every later move.
        boxSpawnVerticalOffset = boxSpawnPreview.transform.localScale.y;
        boxSpawnHorizontalOffset = boxSpawnPreview.transform.localScale.x;

        lastBoxSpawnPreviewDirection = Vector3.left;
    }

    private void ChangeBoxSpawnPreviewMaterial()
    {
        // Renderer.material gives this renderer its own material instance, so lowering alpha
        // leaves the real boxes' shared material untouched.
        Material boxSpawnPreviewMaterial = boxSpawnPreview.GetComponentInChildren<MeshRenderer>().material;
        Color boxSpawnPreviewColor = boxSpawnPreviewMaterial.color;
        boxSpawnPreviewColor.a = 0.3f;
        boxSpawnPreviewMaterial.color = boxSpawnPreviewColor;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
            SpawnBox();

        if (Input.GetKeyDown(KeyCode.D))
            ChangeBoxSpawnPreviewPosition(Vector3.back);

        if (Input.GetKeyDown(KeyCode.S))
            ChangeBoxSpawnPreviewPosition(Vector3.left);

        if (Input.GetKeyDown(KeyCode.A))
            ChangeBoxSpawnPreviewPosition(Vector3.forward);

        if (Input.GetKeyDown(KeyCode.W))
            ChangeBoxSpawnPreviewPosition(Vector3.right);
    }

    private void SpawnBox()
    {
        currentBoxSpawnPosition = boxSpawnPreview.transform.position;

        GameObject boxObject = Instantiate(boxPrefab, transform);
        boxObject.transform.position = currentBoxSpawnPosition;

        boxObject.GetComponent<BoxInitializer>().InitializeBox();

        //Depois de gerar a primeira box, a próxima não manda direção porque já vai estar fora.
        ChangeBoxSpawnPreviewPosition(Vector3.zero);
    }

    private void ChangeBoxSpawnPreviewPosition(Vector3 direction)
    {
        // Example: width 1 and direction back move the preview one unit along -z; Vector3.zero
        // keeps x and z and only refreshes the height.
        currentBoxSpawnPosition += direction * boxSpawnHorizontalOffset;
        SetBoxSpawnVerticalPosition();

        boxSpawnPreview.transform.position = currentBoxSpawnPosition;

        lastBoxSpawnPreviewDirection = direction;
    }

    private void SetBoxSpawnVerticalPosition()
    {
        // Starting 1000 units up makes the ray hit the topmost collider at this x and z. The
        // centre then goes half a box height above that point, so a top at 1 and a height of 1
        // give y 1.5; a miss leaves the height unchanged.
        Ray ray = new Ray(currentBoxSpawnPosition + Vector3.up * 1000, Vector3.down);

        RaycastHit hit;
        if(Physics.Raycast(ray, out hit))
        {
            if (hit.collider != null)
            {
                currentBoxSpawnPosition.y = hit.point.y + boxSpawnVerticalOffset * .5f;
            }
        }
    }
}
