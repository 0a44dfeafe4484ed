/*
 * Items comparable to their own type that record their heap position.
 */
using UnityEngine;

public interface IHeapItem <T>:System.IComparable<T>{

	int heapIndex{
		get;
		set;
	}
}
