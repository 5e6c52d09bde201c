/*
 * Lets a pointer place a wall on the grid. Pressing spawns wallPrefab at the cell under the
 * pointer, and dragging moves it cell by cell and tints it red. Releasing snaps it to the final
 * cell and turns it white again. The press must come first, because only OnPointerDown assigns
 * myWall.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Card_prefab : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IDragHandler, IEndDragHandler
{
    public GameObject wallPrefab;
    public Grid grid_;
    private void Awake()
    {
        // Looks up a scene object by the name Grid; if none exists, Find returns null and the
        // GetComponent call throws.
        grid_ = GameObject.Find("Grid").GetComponent<Grid>();
    }
    GameObject myWall;
    public void OnPointerClick(PointerEventData eventData)
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Vector3 mp = Camera.main.ScreenToWorldPoint(eventData.position);
        // Snaps the pointer to the grid: WorldToCell gives the cell index, and CellToWorld turns
        // it back into that cell's origin, which becomes the spawn position.
        Vector3Int mp2 = grid_.WorldToCell(mp);
        myWall = Instantiate(wallPrefab, grid_.CellToWorld(mp2), Quaternion.identity, eventhings.Allwalls_GameObject.transform);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Vector3 mp = Camera.main.ScreenToWorldPoint(eventData.position);
        Vector3Int mp2 = grid_.WorldToCell(mp);
        myWall.transform.position = grid_.CellToWorld(mp2);
        myWall.GetComponent<SpriteRenderer>().color = Color.white;
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 mp = Camera.main.ScreenToWorldPoint(eventData.position);
        Vector3Int mp2 = grid_.WorldToCell(mp);
        myWall.transform.position = grid_.CellToWorld(mp2);
        // The wall stays red while it moves; OnPointerUp turns it white.
        myWall.GetComponent<SpriteRenderer>().color = Color.red;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }
}
