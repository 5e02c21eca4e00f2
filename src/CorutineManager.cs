/*
 * Runs IEnumerator coroutines cooperatively from a doubly linked list each time
 * UpdateAllCoroutines is called with the current frame and time. Each yield sets what the
 * coroutine waits for: an int is a number of frames, a float a number of seconds, a CoroutineNode
 * waits until that node finishes, and null counts as one frame. New nodes go to the head of the
 * list. Finished nodes are marked and unlinked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
//класс менеджера, которым можно запускать и останавливать библиотечные корутины.
//Каждый кадр необходимо вызывать метод менеджера UpdateAllCoroutines, в котором и происходит магия
public class CoroutineManager : MonoSingleton<CoroutineManager>
{
	private CoroutineNode first;
	private int currentFrame;
	private float currentTime;
	
	public CoroutineNode StartCoroutine(IEnumerator fiber)
	{
		if (fiber == null)
		{
			// A null enumerator schedules nothing and returns null.
			return null;
		}
		var coroutine = new CoroutineNode(fiber);
		AddCoroutine(coroutine);
		return coroutine;
	}
	
	public void StopAllCoroutines()
	{
		// Dropping the head discards the whole list at once; the nodes are not marked finished.
		first = null;
	}
	
	public bool HasCoroutines()
	{
		return first != null;
	}

	public void UpdateAllCoroutines(int frame, float time)
	{
		currentFrame = frame;
		currentTime = time;

		var coroutine = first;
		while (coroutine != null)
		{
			// The next node is taken first, because UpdateCoroutine may unlink this one and clear
			// its listNext.
			var nextCoroutine = coroutine.listNext;
			if (coroutine.waitForFrame > 0 && frame >= coroutine.waitForFrame)
			{
				coroutine.waitForFrame = -1;
				UpdateCoroutine(coroutine);
			}
			else if (coroutine.waitForTime > 0 && time >= coroutine.waitForTime)
			{
				coroutine.waitForTime = -1;
				UpdateCoroutine(coroutine);
			}
			else if (coroutine.waitForCoroutine != null && coroutine.waitForCoroutine.finished)
			{
				coroutine.waitForCoroutine = null;
				UpdateCoroutine(coroutine);
			}
			else if (coroutine.waitForFrame == -1 && coroutine.waitForTime == -1 && 
			         coroutine.waitForCoroutine == null)
			{
				// Reached only by a node with no pending wait, such as one just started, which
				// therefore runs on the first update after StartCoroutine.
				UpdateCoroutine(coroutine);
			}
			coroutine = nextCoroutine;
		}
	}

	private void UpdateCoroutine(CoroutineNode coroutine)
	{
		var fiber = coroutine.fiber;
		if (coroutine.fiber.MoveNext())
		{
			// A null yield counts as 1, so it resumes on the next frame.
			var wait = fiber.Current ?? 1;
			if (wait.GetType() == typeof(int))
			{
				coroutine.waitForFrame = (int)wait;
				// The relative count becomes an absolute frame: yielding 2 at frame 10 resumes
				// once frame reaches 12.
				coroutine.waitForFrame += currentFrame;
			}
			else if (wait.GetType() == typeof(float))
			{
				coroutine.waitForTime = (float)wait;
				coroutine.waitForTime += currentTime;
			}
			else if (wait.GetType() == typeof(CoroutineNode))
			{
				coroutine.waitForCoroutine = (CoroutineNode)wait;
			}
			else
			{
				// Any other yield type throws out of UpdateAllCoroutines and stops the rest of
				// that pass.
				throw new ArgumentException("CoroutineScheduler: Unexpected coroutine yield type: " + wait.GetType());
			}
		}
		else
		{
			// Marked finished before unlinking, so coroutines waiting on this node resume on their
			// next check.
			coroutine.finished = true;
			RemoveCoroutine(coroutine);
		}
	}
	
	private void AddCoroutine(CoroutineNode coroutine)
	{
		if (first != null)
		{
			// New nodes are put in front of the current head.
			coroutine.listNext = first;
			first.listPrevious = coroutine;
		}
		first = coroutine;
	}
	
	private void RemoveCoroutine(CoroutineNode coroutine)
	{
		if (first == coroutine)
		{
			first = coroutine.listNext;
		}
		else if (coroutine.listNext != null)
		{
			// Middle node: both neighbours are joined around it.
			coroutine.listPrevious.listNext = coroutine.listNext;
			coroutine.listNext.listPrevious = coroutine.listPrevious;
		} 
		else if (coroutine.listPrevious != null)
		{
			// Tail node: its predecessor becomes the new tail.
			coroutine.listPrevious.listNext = null;
		}
		coroutine.listPrevious = null;
		coroutine.listNext     = null;
	}
}
 
//тут храним указатели на вложенные короутины
//и состояния во сколько следует запустить. (это как карта событий для запуска. Но мы же ленивые и эта карта заполняется в методе UpdateCoroutine(Coroutine coroutine)
public class CoroutineNode
{
	public CoroutineNode listPrevious;
	public CoroutineNode listNext;
	
	public IEnumerator fiber;
	public bool finished;
	public CoroutineNode waitForCoroutine;
	/// <summary>
	/// -1 means no wait, since UpdateAllCoroutines only tests waits greater than zero.
	/// </summary>
	public int waitForFrame = -1;
	public float waitForTime = -1.0f;
	
	public CoroutineNode(IEnumerator _fiber)
	{
		fiber = _fiber;
	}
}
