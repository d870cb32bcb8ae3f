/*
 * Lists the skier states that the movement and collision scripts assign and read.
 */
using UnityEngine;

public enum State { standing, carvingRight, carvingLeft, uneasy, jump, dead};
