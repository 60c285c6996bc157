/*
 * Runs delayed and repeating C# callbacks from one MonoBehaviour, driven by Unity's LateUpdate. It
 * keeps two independent pools, callbacks and countdowns, and each pool stores a timer's data in
 * parallel lists indexed by slot id. Slot 0 in each pool is a permanently used placeholder, so 0
 * is never handed out as an id. The static add methods fill the lowest free slot or append a new
 * one, and return its index. LateUpdate subtracts the frame's elapsed time from every live slot
 * and invokes each callback whose time reaches zero. Awake must run first, because every static
 * method goes through the instance it stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Common.Util
{
	public class TimerHelper : MonoBehaviour
	{
		private static TimerHelper _instance;

		private List<Action<object>> _callbacks;
		private List<float> _callbackTimes;
		private List<bool> _isLoops;
		private List<int> _loopIntervals;
		private List<object> _args;
		/// <summary>
		/// A true flag marks a free slot: LateUpdate skips it, addCallback may refill it, and
		/// dropCallback refuses it.
		/// </summary>
		private List<bool> _usedFlags;
		protected int _callbackIndex;

		/// <summary>
		/// dropCallback sets this flag, and LateUpdate clears it after each callback it invokes.
		/// </summary>
		protected bool PreviousCallbackDropped = false;

		private List<Action<object>> _countDownCallbacks;
		private List<float> _countDownCallbackTimes;
		/// <summary>
		/// Looping countdowns tick this list and non-looping ones tick _countDownCallbackTimes;
		/// addCountDown loads both with the same start delay.
		/// </summary>
		private List<float> _loopCountDownTimes;
		private List<bool> _isLoopCoundowns;
		private List<object> _countDownArgs;
		private List<bool> _countDownUsedFlags;
		private List<int> _countDownLoopIntervals;
		protected int _countDownCbIdx;

		/// <summary>
		/// Time.time at the previous LateUpdate; the difference from the current time gives the
		/// seconds to subtract from every live slot.
		/// </summary>
		private float _previousTime;
		private float _deltaTime;

		public static TimerHelper getInst()
		{
			return _instance;
		}

		void Awake()
		{
			_instance = this;
			_callbacks = new List<Action<object>>() { null };
			_callbackTimes = new List<float>() { 0.0f };
			_isLoops = new List<bool>() { false };
			_loopIntervals = new List<int>() { 0 };
			_args = new List<object>() { null };
			_usedFlags = new List<bool>() { true };
			_callbackIndex = 1;

			_countDownCallbacks = new List<Action<object>>() { null };
			_countDownCallbackTimes = new List<float>() { 0.0f };
			_loopCountDownTimes = new List<float>() { 0.0f };
			_isLoopCoundowns = new List<bool>() { false };
			_countDownArgs = new List<object>() { null };
			_countDownUsedFlags = new List<bool>() { true };
			_countDownLoopIntervals = new List<int>() { 0 };
			_countDownCbIdx = 1;

			// The first LateUpdate counts from now, not from the game's start.
			_previousTime = Time.time;
		}

		void LateUpdate()
		{
			float t = Time.time;
			_deltaTime = t - _previousTime;

			// Count is read on each pass, so a slot that a callback appends during this loop is
			// visited in the same frame and loses this frame's delta at once.
			for (int i = 1; i < _callbacks.Count; ++i)
			{
				if (_usedFlags[i])
					continue;

				var cb = _callbacks[i];
				_callbackTimes[i] -= _deltaTime;

				if (_callbackTimes[i] > 0)
					continue;

				// The reload happens before the call, and any overshoot is kept: with loop 3, a
				// slot at -0.1 becomes 2.9, so the period does not drift. A loop interval of 0
				// leaves the time at or below zero, so that slot fires every frame.
				if (_isLoops[i])
				{
					_callbackTimes[i] += _loopIntervals[i];
				}

				cb(_args[i]);
				if (PreviousCallbackDropped)
				{
					PreviousCallbackDropped = false;
				}

				// A looping slot stays live until dropCallback sets its flag, and that also works
				// from inside its own callback.
				if (!_isLoops[i])
				{
					_usedFlags[i] = true;
				}
			}

			// Non-looping countdowns fire once when their time reaches zero and then free their
			// slot; looping ones are skipped here and handled by the next pass.
			for (int i = 1; i < _countDownUsedFlags.Count; ++i)
			{
				if (_countDownUsedFlags[i])
					continue;
				if (_isLoopCoundowns[i])
					continue;

				var cb = _countDownCallbacks[i];
				_countDownCallbackTimes[i] -= _deltaTime;

				if (!(_countDownCallbackTimes[i] > 0))
				{
					cb(_countDownArgs[i]);

					_countDownUsedFlags[i] = true;
				}
			}

			// loop countdown
			for (int i = 1; i < _countDownUsedFlags.Count; ++i)
			{
				if (_countDownUsedFlags[i])
					continue;
				if (!_isLoopCoundowns[i])
					continue;

				var cb = _countDownCallbacks[i];
				// Looping countdowns tick their own time and reload it by _countDownLoopIntervals seconds.
				// They never free their slot here.
				_loopCountDownTimes[i] -= _deltaTime;

				if (!(_loopCountDownTimes[i] > 0))
				{
					_loopCountDownTimes[i] += _countDownLoopIntervals[i];
					cb(_countDownArgs[i]);
				}
			}

			// Stored last, so the next frame's delta covers exactly the time since this
			// LateUpdate.
			_previousTime = t;
		}



		/// <summary>
		/// 添加一个定时回调
		/// </summary>
		/// <param name="cb">定时器回调</param>
		/// <param name="after">多少秒后调用</param>
		/// <param name="userArg">用户数据，回调中会被传回给cb</param>
		/// <param name="loop">循环秒数</param>
		/// <param name="is_loop">是否循环调用</param>
		/// <returns>返回定时器的id， 用于drop</returns>
		public static int addCallback(Action<object> cb, float after, object userArg, int loop, bool is_loop)
		{
			// Reuses the lowest free slot, so an id released by dropCallback may later name a
			// different timer.
			for (int i = 1; i < _instance._usedFlags.Count; ++i)
			{
				if (_instance._usedFlags[i])
				{
					_instance._callbacks[i] = cb;
					_instance._callbackTimes[i] = after;
					_instance._isLoops[i] = is_loop;
					_instance._loopIntervals[i] = loop;
					_instance._args[i] = userArg;
					_instance._usedFlags[i] = false;

					return i;
				}
			}

			_instance._callbacks.Add(cb);
			_instance._callbackTimes.Add(after);
			_instance._isLoops.Add(is_loop);
			_instance._loopIntervals.Add(loop);
			_instance._args.Add(userArg);
			_instance._usedFlags.Add(false);
			++_instance._callbackIndex;

			// The appended slot's index is Count - 1; with only the placeholder present, the first
			// id is 1.
			return _instance._callbacks.Count - 1;
		}
		
		//不带 loop 参数，不带 is_loop 的接口
		public static int addCallback2(Action<object> cb, float afterTime)
		{
			return addCallback(cb, afterTime, null, 0, false);
		}

		/// <summary>
		/// From C#, loop and is_loop default to 1 and false. Countdown ids live in their own pool,
		/// and dropCallback only touches the callback lists.
		/// </summary>
		public static int addCountDown(Action<object> cb, float after, object userArg, int loop = 1, bool is_loop = false) 
		{
			for (int i = 1; i < _instance._countDownUsedFlags.Count; ++i)
			{
				if (_instance._countDownUsedFlags[i])
				{
					_instance._countDownCallbacks[i] = cb;
					_instance._countDownCallbackTimes[i] = after;
					_instance._countDownLoopIntervals[i] = loop;
					_instance._isLoopCoundowns[i] = is_loop;
					_instance._loopCountDownTimes[i] = after;
					_instance._countDownArgs[i] = userArg;
					_instance._countDownUsedFlags[i] = false;

					return i;
				}
			}

			_instance._countDownCallbacks.Add(cb);
			_instance._countDownCallbackTimes.Add(after);
			_instance._countDownLoopIntervals.Add(loop);
			_instance._isLoopCoundowns.Add(is_loop);
			_instance._loopCountDownTimes.Add(after);
			_instance._countDownArgs.Add(userArg);
			_instance._countDownUsedFlags.Add(false);
			++_instance._countDownCbIdx;

			// _countDownCbIdx grows in step with the list count on every append, so this is the
			// index of the slot just added.
			return _instance._countDownCbIdx - 1;
		}

		/// <summary>
		/// 撤消定时回调
		/// </summary>
		/// <param name="callbackId"> 定时回调的id</param>
		/// <returns>成功返回true,失败返回false</returns>
		public static  bool dropCallback(int callbackId)
		{
			// Rejects ids beyond the lists and the placeholder 0.
			if (callbackId >= _instance._usedFlags.Count || callbackId == 0)
				return false;

			if (_instance._usedFlags[callbackId] == true)
				return false;

			//这里不能直接调用移除、插入方法。因为可能在某个callback正在调用的过程里调用。
			if (_instance._callbackIndex >= _instance._callbacks.Count)
				++_instance._callbackIndex;
				
			// This only flags the slot. The lists never shrink, so the slot stays available for
			// reuse and LateUpdate simply skips it.
			_instance._usedFlags[callbackId] = true;
			_instance.PreviousCallbackDropped = true;

			return true;
		}
	}
}
