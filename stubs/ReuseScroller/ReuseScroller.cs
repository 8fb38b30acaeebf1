// Stand-in for ReuseScroller (reusable scroll view): a controller that builds one cell per data item from its cell prefab.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ReuseScroller
{
    public abstract class BaseCell<T> : UIBehaviour
    {
        public abstract void UpdateContent(T item);
    }

    public abstract class BaseController<T> : UIBehaviour
    {
        public GameObject cellPrefab;
        public Transform content;
        protected List<BaseCell<T>> cells = new List<BaseCell<T>>();
        List<T> cellData = new List<T>();

        protected override void Start()
        {
            base.Start();
        }

        public List<T> CellData
        {
            get { return cellData; }
            // Each set destroys all earlier cells before instantiating new ones; nothing is
            // recycled, and cells are given no scroll positions.
            set
            {
                foreach (BaseCell<T> old in cells)
                    if (old != null)
                        Object.Destroy(old.gameObject);
                cells = new List<BaseCell<T>>();
                cellData = value ?? new List<T>();
                Transform parent = content != null ? content : transform;
                foreach (T item in cellData)
                {
                    GameObject go = Object.Instantiate(cellPrefab, parent);
                    go.SetActive(true);
                    BaseCell<T> cell = go.GetComponent<BaseCell<T>>();
                    cells.Add(cell);
                    cell.UpdateContent(item);
                }
            }
        }
    }
}
