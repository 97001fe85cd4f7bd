/*
 * Stores miner counts, one per entry, and sums them into a utilisation figure. The default empty
 * array gives 0.
 */
using System.Linq;
using UnityEngine;

namespace Velvomex.Ohsheep.Iso.House;

public class HouseIsoController : MonoBehaviour {

	public int[] minersWorking = new int[0];

	public int GetTotalUtilization () {
		return minersWorking.Sum ();
	}
}
