// Stand-in for the Flash-animation player's movie clip: plays a named sequence for a fixed number of frames.
using System;
using System.Collections.Generic;
using GAFInternal.Core;

namespace GAF.Core
{
    public class GAFMovieClip : GAFBaseClip, IGAFMovieClip
    {
        /// <summary>
        /// In this stub every sequence lasts this fixed count of frames; in GAF a sequence's length
        /// comes from the animation asset's timeline.
        /// </summary>
        public const uint SequenceFrames = 30;

        private readonly List<string> mSequences = new List<string> { "Default" };
        private readonly List<KeyValuePair<uint, Action<GAFBaseClip>>> mTriggers = new List<KeyValuePair<uint, Action<GAFBaseClip>>>();
        private uint mSequence;
        private bool mPlaying;

        public event Action<IGAFMovieClip> on_stop_play;

        public void setSequence(string sequenceName, bool playImmediately)
        {
            if (!mSequences.Contains(sequenceName))
            {
                mSequences.Add(sequenceName);
            }
            mSequence = (uint)mSequences.IndexOf(sequenceName);
            internalFrameNumber = 0;
            mPlaying = playImmediately;
        }

        public void setDefaultSequence(bool playImmediately)
        {
            setSequence("Default", playImmediately);
        }

        public bool isPlaying()
        {
            return mPlaying;
        }

        public void stop()
        {
            mPlaying = false;
        }

        public void gotoAndStop(uint frameNumber)
        {
            internalFrameNumber = frameNumber;
            mPlaying = false;
        }

        public void addTrigger(Action<GAFBaseClip> callback, uint frameNumber)
        {
            mTriggers.Add(new KeyValuePair<uint, Action<GAFBaseClip>>(frameNumber, callback));
        }

        public uint getCurrentSequenceIndex()
        {
            return mSequence;
        }

        public string sequenceIndexToName(uint index)
        {
            return mSequences[(int)index];
        }

        private void Update()
        {
            if (!mPlaying)
            {
                return;
            }
            internalFrameNumber++;
            foreach (KeyValuePair<uint, Action<GAFBaseClip>> trigger in mTriggers.ToArray())
            {
                if (trigger.Key == internalFrameNumber)
                {
                    trigger.Value(this);
                }
            }
            if (internalFrameNumber >= SequenceFrames)
            {
                mPlaying = false;
                on_stop_play?.Invoke(this);
            }
        }
    }
}
