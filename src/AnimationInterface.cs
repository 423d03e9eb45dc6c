/*
 * Callback signatures for when an animation finishes or reaches a frame, each passing an object.
 */
using UnityEngine;

public delegate void AnimationPlayCompleteCallBack(object data);
public delegate void AnimationPlayToFrameCallBack(object data);
