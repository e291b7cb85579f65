/*
 * Clickable sprite button. Mouse enter, exit, press and release tween the sprite and label scale
 * with DOTween and switch between the configured colours. A completed click calls the callbacks
 * added through AddListener, in the order they were added. Tweens and colour changes run only when
 * isTransScale is set, but callbacks fire either way.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class SpriteBtn : MonoBehaviour
{
	#region public function
	public SpriteRenderer sprite;
	private Vector3 sp_normalScale;
	
	public TextMeshPro text;
	private Vector3 text_normalScale;
	
	/// <summary>
	/// Combined callbacks; null until the first AddListener and dropped in OnDestroy.
	/// </summary>
	private Delegate del;
	
	private Sequence seq;
	public bool isTransScale;
	private const float transSpeed = 0.2f;
	
	public float maxScale;
	public float minScale;
	
	public Color color_Normal = Color.white;
	public Color color_Highlight = Color.white;
	public Color color_Pressed = Color.white;
	public Color color_Disable = Color.white;
	
	#endregion

	private bool bEnter;
	
	// Use this for initialization
	void Start()
	{
		if (isTransScale)
		{
			seq = DOTween.Sequence();
			if (sprite != null)
			{
				sp_normalScale = sprite.transform.localScale;
				// A zero scale falls back to the product of the x and y scales, e.g. a scale of
				// (2, 0.5) gives a uniform target of 1.
				if (maxScale == 0f)
				{
					maxScale = sprite.transform.localScale.x*sprite.transform.localScale.y;
				}
				if (minScale == 0f)
				{
					minScale = sprite.transform.localScale.x*sprite.transform.localScale.y;
				}
				sprite.color = color_Normal;
			}
			if (text != null)
			{
				text_normalScale = text.transform.localScale;
			}
		}
	}

	void OnDestroy()
	{
		del = null;
	}

	#region event function

	private void OnMouseEnter()
	{
		bEnter = true;
		if (isTransScale)
		{
			NewSequence();
			if (sprite != null)
			{
				seq.Append(sprite.transform.DOScale(maxScale, transSpeed)
							.SetEase(Ease.Linear));
				sprite.color = color_Highlight;
				
			}
			if (text != null)
			{
				// Inserted at time 0 so the label scales together with the sprite, which starts at
				// 0 on the empty sequence.
				seq.Insert(0, text.transform.DOScale(maxScale, transSpeed).
					SetEase(Ease.Linear));
				text.color = color_Highlight;
			}
		}
	}
	private void OnMouseExit()
	{
		bEnter = false;
		if (isTransScale)
		{
			NewSequence();
			if (sprite != null)
			{
				seq.Append(sprite.transform.DOScale(sp_normalScale, transSpeed))
													.SetEase(Ease.Linear);
				sprite.color = color_Normal;
			}
			if (text != null)
			{
				seq.Insert(0, text.transform.DOScale(text_normalScale, transSpeed)).SetEase(Ease.Linear);
				text.color = color_Normal;
				
			}
		}
	}

	private void OnMouseDown()
	{
		if (isTransScale)
		{
			NewSequence();
			if (sprite != null)
			{
				seq.Append(sprite.transform.DOScale(minScale, transSpeed)
					.SetEase(Ease.Linear));
				sprite.color = color_Pressed;
			}
			if (text != null)
			{
				seq.Insert(0, text.transform.DOScale(minScale, transSpeed))
					.SetEase(Ease.Linear);
				text.color = color_Pressed;
			}
		}
	}

	private void OnMouseUp()
	{
		// Restores the highlight only if the pointer is still over the button; a release outside
		// keeps the state set by OnMouseExit.
		if (bEnter && isTransScale)
		{
			NewSequence();
			if (sprite != null)
			{
				seq.Append(sprite.transform.DOScale(maxScale, transSpeed))
					   .SetEase(Ease.Linear);
			    sprite.color = color_Highlight;
			}
			if (text != null)
			{
				seq.Insert(0, text.transform.DOScale(maxScale, transSpeed))
								 .SetEase(Ease.Linear);
				text.color = color_Highlight;
			}
		}
	}

	private void OnMouseUpAsButton()
	{
		if (del != null)
		{
			// An exception in one combined callback stops the ones after it.
			del.DynamicInvoke();
		}
	}
	
	#endregion

	// 已开始播放的序列不能再追加动画，每次换一个新序列
	private void NewSequence()
	{
		// Killing the running sequence first means a new hover or press cancels the previous tween
		// and does not compete with it on the same transform.
		seq.Kill();
		seq = DOTween.Sequence();
	}
	
	public void AddListener(Action callback)
	{
		// Null callbacks are ignored; adding one callback twice makes it run twice per click.
		if (callback == null)
			return;
		if (del == null)
		{
			del = callback;
		}
		else
		{
			del = Delegate.Combine(del, callback);
		}
	}
}
