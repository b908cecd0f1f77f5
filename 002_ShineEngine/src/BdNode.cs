/*
 * A doubly linked list node: one value plus links to its previous and next nodes.
 */
using UnityEngine;

public class BdNode<T>   {
    public T Data { get; set; }
    public BdNode<T> Next { get; set; }
    public BdNode<T> Prev { get; set; }
    public BdNode(T val, BdNode<T> prev, BdNode<T> next)
    {
        Data = val;
        Prev = prev;
        Next = next;
    }
}
