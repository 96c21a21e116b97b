/*
 * A doubly linked list with head and tail pointers and a running count. Put methods link a new
 * node at either end, and when the list is empty that node becomes both head and tail. Unlink
 * methods remove a given node and return its neighbour, so a caller can keep walking during
 * removal. A removed node keeps its own Prev and Next links, and no method checks that a node
 * belongs to this list.
 */
namespace Swift.Infra.Basis
{
	public class DuplexList<Type>
	{
		public class Node
		{
			public Node(Type entity)
			{
				this.entity = entity;
				this.prev = null;
				this.next = null;
			}
			
			private Type entity;
			public Type Entity
			{
				get { return entity; }
			}
			
			private Node prev;
			public Node Prev
			{
				get { return this.prev; }
				set { this.prev = value; }
			}

			private Node next;
			public Node Next
			{
				get { return this.next; }
				set { this.next = value; }
			}
		}
		
		private Node head;
		private Node tail;
		private int count;
		
		public DuplexList()
		{
		}

		public void PutHead(Type entity)
		{
			Node node = new Node(entity);
				
			node.Prev = null;
			node.Next = this.head;
			
			if (this.head != null)
			{
				this.head.Prev = node;
			}
			else
			{
				this.tail = node;
			}
			
			this.head = node;
			this.count++;
		}
		
		public void PutTail(Type entity)
		{
			Node node = new Node(entity);

			node.Prev = this.tail;
			node.Next = null;
			
			if (this.tail != null)
			{
				this.tail.Next = node;
			}
			else
			{
				this.head = node;
			}

			this.tail = node;
			this.count++;
		}

		/// <summary>
		/// Returns the following node, or null at the tail, so forward iteration can remove as it
		/// goes.
		/// </summary>
		public Node UnlinkNext(Node node)
		{
			Node prev = node.Prev;
			Node next = node.Next;

			if (node == this.head)
			{
				this.head = next;
			}
			else
			{
				prev.Next = next;
			}
			if (node == this.tail)
			{
				this.tail = prev;
			}
			else
			{
				next.Prev = prev;
			}
			
			this.count--;
			return next;
		}
		
		/// <summary>
		/// Returns the preceding node, or null at the head, for backward iteration.
		/// </summary>
		public Node UnlinkPrev(Node node)
		{
			Node prev = node.Prev;
			Node next = node.Next;

			if (node == this.head)
			{
				this.head = next;
			}
			else
			{
				prev.Next = next;
			}
			if (node == this.tail)
			{
				this.tail = prev;
			}
			else
			{
				next.Prev = prev;
			}
			
			this.count--;
			return prev;
		}
		
		/// <summary>
		/// Only drops the head and tail pointers and the count; the nodes themselves stay linked to
		/// one another.
		/// </summary>
		public void Clear()
		{
			this.head = null;
			this.tail = null;
			this.count = 0;
		}
		
		public int Count
		{
			get { return count; }
		}
		
		public Node GetHead()
		{
			return this.head;
		}

		public Node GetTail()
		{
			return this.tail;
		}

		public Node GetNext(Node node)
		{
			return node.Next;
		}

		public Node GetPrev(Node node)
		{
			return node.Prev;
		}
	}
}
