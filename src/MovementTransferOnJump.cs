/*
 * Four serializable options, None through PermaLocked, numbered zero to three.
 */
using System;

[Serializable]
public enum MovementTransferOnJump {
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}
