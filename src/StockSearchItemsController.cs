/*
 * Reports whether the visible item count is positive; zero or a negative count gives false.
 */
using UnityEngine;

public class StockSearchItemsController : MonoBehaviour
{
	public int visibleItemCount;

	public bool IsVisibleItemCount()
	{
		return visibleItemCount > 0;
	}
}
