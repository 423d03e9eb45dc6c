/*
 * Keeps shared registries of scale and position tweens in a lazily created singleton and reverses
 * them in bulk.
 */
using UnityEngine;
using System.Collections.Generic;

public class TweenData {
    private static TweenData instance;

    public Dictionary<GameObject, TweenScale> mTweens = new Dictionary<GameObject, TweenScale>();
    public List<TweenPosition> mTweenList = new List<TweenPosition>();
    public List<TweenPosition> mNewFriendTweens = new List<TweenPosition>();

    /// <summary>
    /// Created on first access; every caller shares these collections.
    /// </summary>
    public static TweenData Instance {
        get {
            if(instance == null) {
                instance = new TweenData(); 
            }
            return instance;
        }
    }

    /// <summary>
    /// Skips inactive objects; each active one has its scale tween reversed, then is deactivated.
    /// </summary>
    public void TweenPlayReverse() {
        foreach(var pair in mTweens) {
            if(pair.Key.activeSelf) {
                pair.Value.PlayReverse();
                pair.Key.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Reverses every listed tween except the given one, skipping tweens whose from.y is 0.
    /// </summary>
    public void FriendTweenPlayReverse(TweenPosition tween) {
        for (int i = 0; i < mTweenList.Count; i++) {
            if (mTweenList[i] != tween && mTweenList[i].from.y != 0f) {
                mTweenList[i].PlayReverse();
            }
        }
    }

    /// <summary>
    /// Same rule as above, applied to mNewFriendTweens.
    /// </summary>
    public void NewFriendTweenPlayReverse(TweenPosition tween) {
        for(int i = 0; i < mNewFriendTweens.Count; i++) {
            if(mNewFriendTweens[i] != tween && mNewFriendTweens[i].from.y != 0f) {
                mNewFriendTweens[i].PlayReverse();
            }
        }
    }
}
