/*
 * A doubly linked list whose items keep links back to their own nodes, so an item can leave the
 * list without a search. Add puts a new node at the front and hands it to the item. A node removes
 * itself through the list it was created for. Clearing the list, and finalizing it, tell every
 * item to drop its node link.
 */
using System.Collections.Generic;

public class LightListNode<T> : ILightListNode where T : ILightListItem
{
    public LightListNode(T item, LightList<T> list)
    {
        Item = item;
        _list = list;
    }
    public LightListNode<T> Next;
    public LightListNode<T> Previous;

    public T Item;
    private LightList<T> _list;

    public void RemoveNodeFromList()
    {
        _list.Remove(this);
    }
}
public class LightList<T> where T : ILightListItem
{
    public LightListNode<T> First;
    public int Count;

    /// <summary>
    /// Items are unlinked before the head is dropped, because that walk starts from First.
    /// </summary>
    public void Clear()
    {
        ClearItemsLinks();
        First = null;
        Count = 0;
    }

    public void Add(T item)
    {
        var node = new LightListNode<T>(item, this);
        item.AddItemToList(node);
        if (First != null)
        {
            First.Previous = node;
            node.Next = First;
        }
        First = node;
        ++Count;
    }

    /// <summary>
    /// Removing the head moves First forward. Otherwise the node's neighbours are joined, and a
    /// tail node just detaches from the node before it. Count drops by one only for a non-null node
    /// while the list is not empty.
    /// </summary>
    public void Remove(LightListNode<T> node)
    {
        if (Count <= 0 || node == null)
        {
            return;
        }
        if (node == First)
        {
            First = node.Next;
        }
        else if (node.Next != null)
        {
            node.Previous.Next = node.Next;
            node.Next.Previous = node.Previous;
        }
        else
        {
            node.Previous.Next = null;
        }
        --Count;
    }

    public void ClearItemsLinks()
    {
        if (Count <= 0)
        {
            return;
        }
        for (var node = First; node != null; node = node.Next)
        {
            if (node.Item != null)
            {
                node.Item.RemoveNodeLinkFromItem(node);
            }
        }
    }
    ~LightList()
    {
        ClearItemsLinks();
    }
}
