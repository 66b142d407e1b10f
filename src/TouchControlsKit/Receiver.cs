/*
 * Serializable pair of a target GameObject and an on/off flag that starts enabled.
 */
using System;
using UnityEngine;

namespace TouchControlsKit
{
    [Serializable]
    public class Receiver
    {
        public GameObject receiver;
        public bool enabled = true;
    }
}
