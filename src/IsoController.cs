/*
 * Links the iso layer to its house controller and adds no behaviour of its own.
 */
using UnityEngine;
using Velvomex.Ohsheep.Iso.House;

namespace Velvomex.Ohsheep.Iso;

public class IsoController : MonoBehaviour {

	public HouseIsoController houseIsoController;
}
