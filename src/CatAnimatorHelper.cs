using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sets the cat Animator's int parameters for CatBehaviourController, which mirrors the state it
/// reports. A state is switched only on a change, so it may be asked every frame.
/// </summary>
public class CatAnimatorHelper : MonoBehaviour
{
    /// <summary>
    /// Stored as ints in scenes and prefabs. 2, 3 and 4 are the stay animations a random point draws.
    /// </summary>
    public enum CatAnimatorState
    {
        ECAS_Null = 0,
        ECAS_Walk = 1,
        ECAS_Sit = 2,
        ECAS_Lie = 3,
        ECAS_Lick = 4,
        ECAS_JumpUp = 5,
        ECAS_Eat = 6,
    }

    public Action<CatAnimatorState> onChangeCatAnimatorState;
    public Action OnHasPlayApecialAnimation;
    public Action<int> onNeedRotateMesh;
    // Chance in 100 that a stay plays its special variant.
    public int RandomSpecialAnimationWeight = 30;
    public int walkState = 1;

    private Animator _animator;

    public void SetAnimatorController(Animator animator)
    {
        _animator = animator;
    }

    public int RandomWalkState()
    {
        walkState = UnityEngine.Random.Range(1, 3);
        return walkState;
    }

    public void ChangeAnimationState(Dictionary<string, int> states)
    {
        foreach (KeyValuePair<string, int> state in states)
        {
            _animator.SetInteger(state.Key, state.Value);
        }
    }

    /// <summary>
    /// bJumpDown picks the downward jump when the target is ECAS_JumpUp.
    /// </summary>
    public void SwitchAniamtionState(CatAnimatorState target, CatAnimatorState current, bool bJumpDown = false)
    {
        if (target == current)
        {
            return;
        }
        int stay = target >= CatAnimatorState.ECAS_Sit && target <= CatAnimatorState.ECAS_Lick ? (int)target : 0;
        bool jump = target == CatAnimatorState.ECAS_JumpUp;
        Dictionary<string, int> dic = new Dictionary<string, int>
        {
            { "Walk", target == CatAnimatorState.ECAS_Walk ? walkState : 0 },
            { "Stay", stay },
            { "Special", 0 },
            { "JumpUp", jump && !bJumpDown ? 1 : 0 },
            { "JumpDown", jump && bJumpDown ? 1 : 0 },
            { "Eat", target == CatAnimatorState.ECAS_Eat ? 1 : 0 },
        };
        if (stay > 0 && UnityEngine.Random.Range(0, 100) < RandomSpecialAnimationWeight)
        {
            dic["Special"] = 1;
            if (OnHasPlayApecialAnimation != null)
            {
                OnHasPlayApecialAnimation();
            }
        }
        ChangeAnimationState(dic);
        if (onChangeCatAnimatorState != null)
        {
            onChangeCatAnimatorState(target);
        }
    }
}
