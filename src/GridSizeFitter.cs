/*
 * Resizes the cells of the GridLayoutGroup on the same object whenever this RectTransform's rect
 * changes, including in edit mode. LateUpdate compares the current rect with the last one handled,
 * and ResizeCells fills the cross axis of the grid's start axis with the full rect. Cells come out
 * square unless a fixed column or row count divides the rect among them.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform)), RequireComponent(typeof(GridLayoutGroup)), ExecuteInEditMode]
public class GridSizeFitter : MonoBehaviour
{
	private RectTransform _rectTransform;
	private GridLayoutGroup _gridLayout;
	private Rect _previousRect;

	private RectTransform RectTransform
	{
		get
		{
			if(_rectTransform == null)
			{
				_rectTransform = GetComponent<RectTransform>();
			}
			
			return _rectTransform;
		}
	}
	
	private GridLayoutGroup GridLayout
	{
		get
		{
			if(_gridLayout == null)
			{
				_gridLayout = GetComponent<GridLayoutGroup>();
			}
			
			return _gridLayout;
		}
	}

	private void ResizeCells()
	{
		// Skips work when the rect is unchanged, so cellSize is not rewritten every frame.
		if(RectTransform.rect != _previousRect)
		{
			switch(GridLayout.startAxis)
			{
				case GridLayoutGroup.Axis.Horizontal:
				{
					// Height is the full rect height; width is width divided by the column count,
					// else equal to height. A 600x100 rect with 3 fixed columns gives 200x100
					// cells, and with no constraint gives 100x100.
					GridLayout.cellSize = new Vector2(IsFixedColumnCount() ? GetFixedColumnWidth() : RectTransform.rect.height, RectTransform.rect.height);
					break;
				}
				case GridLayoutGroup.Axis.Vertical:
				{
					GridLayout.cellSize = new Vector2(RectTransform.rect.width, IsFixedRowCount() ? GetFixedRowHeight() : RectTransform.rect.width);
					break;
				}
			}

			// Stored only after a resize, so the next frame's comparison starts from this rect.
			_previousRect = RectTransform.rect;
		}
	}

	private void LateUpdate()
	{
		if(RectTransform.rect != _previousRect)
		{
			ResizeCells();
		}
	}

	private bool IsFixedColumnCount()
	{
		return GridLayout.constraint == GridLayoutGroup.Constraint.FixedColumnCount;
	}
	
	private bool IsFixedRowCount()
	{
		return GridLayout.constraint == GridLayoutGroup.Constraint.FixedRowCount;
	}
	
	private float GetFixedColumnWidth()
	{
		return GetFixedSize(RectTransform.rect.width);
	}
	
	private float GetFixedRowHeight()
	{
		return GetFixedSize(RectTransform.rect.height);
	}
	
	private float GetFixedSize(float total)
	{
		return total / GridLayout.constraintCount;
	}
}
