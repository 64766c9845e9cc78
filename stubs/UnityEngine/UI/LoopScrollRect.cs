// Stands in for the LoopScrollRect package (UnityEngine.UI namespace there too): there is no
// viewport, so every cell is shown. Each cell is a copy of prefabSource (the cell template, which
// host/ sets as a scene would) under content, and is sent "ScrollCellIndex" with its index, as the
// package's default data source does.
namespace UnityEngine.UI
{
    public class LoopScrollRect : MonoBehaviour
    {
        public GameObject prefabSource;
        public RectTransform content;
        public int totalCount;

        public void RefillCells(int offset = 0)
        {
            if (content == null)
            {
                content = (RectTransform)new GameObject("content").transform;
                content.SetParent(transform, false);
            }
            foreach (Transform cell in content) Destroy(cell.gameObject);
            if (prefabSource == null) return;
            for (int i = offset; i < totalCount; i++)
            {
                var cell = Instantiate(prefabSource, content);
                cell.SetActive(true);
                cell.SendMessage("ScrollCellIndex", i);
            }
        }

        /// <summary>Fills so that the last cell is in view: with every cell shown, the same cells.</summary>
        public void RefillCellsFromEnd(int offset = 0) => RefillCells(offset);
    }
}
