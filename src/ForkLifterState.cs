/*
 * Lists four phases of a fork lifter: resting, the trip out to shipping, waiting, and the trip
 * back.
 */
namespace Velvomex.Ohsheep.Game;

public enum ForkLifterState {
	Resting,
	TowardsShipping,
	Waiting,
	BackToHouse
}
