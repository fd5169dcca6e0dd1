using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Pathing : MonoBehaviour
{
	// these values are assigned on party creation
	public Location HomeTarget;
	public Location DestinationTarget;
	public Party PartyTarget;
	public Vector3 FlexTarget;

	NPCParty ThisParty;
	List<Vector2> open = new List<Vector2>();
	List<Vector2> closed = new List<Vector2>();

	public List<Vector3> path = new List<Vector3>();

	public Tile CurrentTile;

	SpriteRenderer PartyRenderer;

	public SpeechBubble PartySpeechBubble;
	public int pauseCountdown;
	public bool swappedTarget;

	public int curPathIndex;

	float fleeDuration;

	Vector3 targetCoords;

	private void Awake()
	{
		ThisParty = GetComponent<NPCParty>();
		PartyRenderer = GetComponent<SpriteRenderer>();
	}

	void Start()
	{
		PartyRenderer.enabled = false;
	}

	void Update()
	{
		// While a save is loading nothing runs, not even the visibility update.
		if (GameData.isLoading)
		{
			//do nothing
		} else {

			PartyVisibility();
			// Runs before the pause check below, so caravans flee even while time is paused or
			// pauseCountdown is set.
			CheckIfPlayerPartyInFront();

			if (TimePanel.instance.timePaused || pauseCountdown > 0)
			{
				// dont do anything
			} else {
				ChangeSpriteIfMounted();

				SelectPartyMovement();
			}
		} // is loading
	}


	#region Targeting

	// hostile parties have no home or destination locations. They go to a random tile, then another, etc.
	public void SetHome(Location _location)
	{
		HomeTarget = _location;
		this.transform.position = HomeTarget.LocationVector;
	}

	public void SetHomeTile()
	{
		// Picks a random column in row 0; gridWidthAccess is the exclusive upper bound.
		int xCoord = Random.Range(0, WorldMapHex.instance.gridWidthAccess);
		Tile _tile = WorldMapHex.instance.TileGrid[xCoord, 0];

		this.transform.position = _tile.transform.position;
	}

	public void SelectLocationToTarget(Location _location)
	{
		DestinationTarget = _location;
	}

	void SelectPartyToTarget(Party _party)
	{
		PartyTarget = _party;
	}

	// industry -> settlement
	public void SelectLocationTargetCaravan()
	{
		int attempts = 0;

		// At most 100 random draws. An industry qualifies if it is not captured, or any industry
		// qualifies when the player is governor. An already-set DestinationTarget skips the draw
		// entirely.
		while (DestinationTarget == null && attempts < 100 && Lists.IndustryList.Count > 0)
		{
			attempts++;

			int ran = Random.Range(0, Lists.IndustryList.Count);
			Location _location = Lists.IndustryList[ran];
			
			if (!_location.isCaptured || Raiders.PlayerOperation.isGovernor) {
				SelectLocationToTarget(_location);
				break;
			}
		}

		// If no industry qualifies, or the list is empty, the party is destroyed and the cargo and
		// path setup is skipped.
		if (DestinationTarget == null)
		{
			ThisParty.DestroyParty();
			return;
		}

		ThisParty.cargoNumber = DestinationTarget.produceType;

		ThisParty.produceType = DestinationTarget.produceType;
		HomeTarget.ProduceBeingImported.Add(ThisParty.cargoNumber);
		// The path is always built home to destination; SelectMovementCaravan walks it both ways
		// by moving curPathIndex.
		EffecientPathfinding(HomeTarget.LocationVector, DestinationTarget.LocationVector);
	}

	public void SelectLocationTargetRefugees()
	{
		// At least two settlements are needed, otherwise no target other than home exists.
		if (Lists.SettlementList.Count <= 1)
		{
			ThisParty.DestroyParty(); // just disbands once it reaches whatever zone its supposed to move to
			return;
		}

		int ran = Random.Range(0, Lists.SettlementList.Count);
		// Rerolls until the pick differs from home; this ends as long as some entry is not
		// HomeTarget.
		while (Lists.SettlementList[ran] == HomeTarget)
		{
			ran = Random.Range(0, Lists.SettlementList.Count);
		}

		SelectLocationToTarget(Lists.SettlementList[ran]);
	}

	public void SelectLocationTargetPatrol()
	{
		// Precondition: SettlementList is non-empty. With a single settlement, it stays the target
		// even if it is home.
		int ran = Random.Range(0, Lists.SettlementList.Count);
		SelectLocationToTarget(Lists.SettlementList[ran]);

		// avoid target being the same settlement
		while (Lists.SettlementList.Count > 1 && (DestinationTarget == HomeTarget || this.transform.position == DestinationTarget.LocationVector))
		{
			ran = Random.Range(0, Lists.SettlementList.Count); // new int
			SelectLocationToTarget(Lists.SettlementList[ran]);
		}
	}

	void SelectBaseTargetAttack() // caravan attacks will home in on a party
	{
		// Only the first base's destroyed flag is checked, and the list must hold at least one
		// entry.
		if (Lists.PlayerBaseList[0].isDestroyed)
		{
			ThisParty.isSeekingBase = false;
			ThisParty.isRetreating = true;
			return;
		}

		int ran = Random.Range(0, Lists.PlayerBaseList.Count);
		SelectLocationToTarget(Lists.PlayerBaseList[ran]);
	}

	void SelectNearestPartyToAttack(List<Party> _list)
	{
		Lists.PartyDistanceList.Clear();
		foreach (Party P in _list)
		{
			if (!P.isDestroyed)
			{
				Lists.PartyDistanceList.Add(P);
			}
		}

		// Sorted by distance with no range limit, so the nearest live entry of _list anywhere on
		// the map wins. PartyDistanceList is shared and rebuilt on each call.
		Lists.PartyDistanceList = Lists.PartyDistanceList.OrderBy(x => Vector2.Distance(ThisParty.transform.position, x.transform.position)).ToList();

		// With no live entries, PartyTarget keeps its previous value.
		if (Lists.PartyDistanceList.Count != 0)
		{
			SelectPartyToTarget(Lists.PartyDistanceList[0]);
		}
	}

	// caravan parties need others to attack them - only raider parties calling this function
	void CheckNonPlayerClose()
	{
		// if CaravanParty is close to raider party, use same functions

		foreach (Party p in Lists.EnemyRaiderPartyList)
		{
			if (p == null)
			{
				return;
			}
			if (Vector3.Distance(p.transform.position, transform.position) <= 600f) // 600 is agro radius for hostiles to their targets
			{																		// this radius should be smaller than the closing circle around the character when the king retreats. otherwise, it sees the tile outside the boundary first. 
				SelectPartyToTarget(p);
				ThisParty.isPursuing = true;
				break;
			}
			else
			{
				// If no raider is in range, isPursuing ends false. A null entry returns at once
				// and leaves isPursuing as it was.
				ThisParty.isPursuing = false;
			}
		}
	}

	void CheckPlayerClose()
	{
		if (Lists.PlayerPartyList.Count == 0)
		{
			return;
		}
		
		// PartyTarget becomes the player even when out of range, so later code may still read it
		// as the target.
		SelectPartyToTarget(Lists.PlayerPartyList[0]);
		float dist = Vector3.Distance(PartyTarget.transform.position, transform.position);

		int agro = 300;
		if (ThisParty.hoursToRemainRetreated > 0)
		{
			// With agro 0 the party pursues only when it sits exactly on the player, so hostiles
			// in their retreat hours ignore the player.
			agro = 0;
		}

		if (dist <= agro) // 300 is agro radius for hostiles to their targets
		{				  // this radius should be smaller than the closing circle around the character when the king retreats. otherwise, it sees the tile outside the boundary first. 
			ThisParty.isPursuing = true;
		}
		else
		{
			ThisParty.isPursuing = false;
		}
	}

	void CheckIfLocationStillAvailableToAttack()
	{
		// hostileType 3 and 4 fall back to 2, seeking raiders, once their target is gone. Nulling
		// DestinationTarget makes SeekCapturedLocationMovement return early.
		if (ThisParty.hostileType == 3) // attacking regular towns & cities
		{
			if (DestinationTarget.isDestroyed)
			{
				ThisParty.hostileType = 2;
				ThisParty.isSeekingRaiders = true;
				ThisParty.isSeekingCapturedLocation = false;
				DestinationTarget = null;
			}
		}

		if (ThisParty.hostileType == 4) // attacking captured locations
		{
			// destination is destroyed OR destination is NOT captured
			if (DestinationTarget.isDestroyed || !DestinationTarget.isCaptured)
			{
				ThisParty.hostileType = 2;
				ThisParty.isSeekingRaiders = true;
				ThisParty.isSeekingCapturedLocation = false;
				DestinationTarget = null;
			}
		}
	}

	#endregion //Targeting
	#region Pathfinding

	// basic movement calc: move from a to b, distance stored in variable.
	void SwapDestinations() // when caravan transport is finished, reset destination.
	{
		if (swappedTarget)
		{
			return;
		}

		if (FlexTarget == HomeTarget.LocationVector)
		{
			FlexTarget = DestinationTarget.LocationVector;
		}
		else if (FlexTarget == DestinationTarget.LocationVector)
		{
			FlexTarget = HomeTarget.LocationVector;
		}
	}

	void SelectPartyMovement()
	{
		// change speed based on which tile theyre standing on
		CheckPartySpeed();

		switch (ThisParty.partyType)
		{
			case 0:
				break;
			case 1:
				break;
			case 2:
				SelectMovementHostile();
				break;
			case 3:
				SelectMovementRaider();
				break;
			case 4:
				SelectMovementCaravan();
				break;
			case 5:
				SelectMovementRefugee();
				break;
			case 6:
				SelectMovementExpeditionary();
				break;
		}
	}

	public void SelectMovementHostile()
	{
		CheckPlayerClose();
		if (!ThisParty.isPursuing)
		{
			CheckNonPlayerClose();
		}

		// if hostile is not retreating, and ready to move onto next group of hostiles
		if (ThisParty.isSeekingRaiders || ThisParty.isPursuing)
		{
			if (!ThisParty.isRetreating)
			{
				PursueMovement();
			}
		}

		// if hostile is not retreating, and ready to attack a location; and is not actively seeking raiders
		if (ThisParty.isSeekingCapturedLocation && !ThisParty.isPursuing && !ThisParty.isRetreating)
		{
			SeekCapturedLocationMovement();
		}

		if (ThisParty.isSeekingBase && !ThisParty.isPursuing && !ThisParty.isRetreating)
		{
			SeekBaseMovement();
		}

		if (ThisParty.isRetreating)
		{
			RetreatMovement();
		}

		// && binds tighter than ||. Retreat is forced when every activity flag is off, or whenever
		// hoursToRemainRetreated is positive, whatever the flags.
		if (!ThisParty.isRetreating && !ThisParty.isSeekingBase && !ThisParty.isSeekingRaiders && !ThisParty.isParked && !ThisParty.isPursuing && !ThisParty.isSeekingCapturedLocation
			|| ThisParty.hoursToRemainRetreated > 0)
			{
				ThisParty.isRetreating = true;
			}
	}

	public void SelectMovementExpeditionary()
	{
		CheckPlayerClose();
		if (!ThisParty.isPursuing)
		{
			CheckNonPlayerClose();
		}

		if (ThisParty.isSeekingRaiders || ThisParty.isPursuing)
		{
			PursueMovement();
		}

		// if hostile is not retreating, and ready to attack a location; and is not actively seeking raiders
		if (ThisParty.isSeekingCapturedLocation && !ThisParty.isPursuing)
		{
			SeekCapturedLocationMovement();
		}

		if (ThisParty.isSeekingBase && !ThisParty.isPursuing)
		{
			SeekBaseMovement();
		}
	}

	public void SelectMovementCaravan()
	{
		SpeakIfRaiderClose();

		if (ThisParty.inventoryChips == 0)
		{
			FlexTarget = HomeTarget.LocationVector;
			ThisParty.hasJourneyedBefore = true; // only retarget if sold out and returning home
		}

		// otherwise, travel from current location to target
		if (transform.position == DestinationTarget.LocationVector)
		{
			FlexTarget = HomeTarget.LocationVector;
			CaravanLoading();
			// CaravanLoading nudges the party 0.1 along x, so the arrival test above fails on the
			// next frame and loading happens once per arrival.
			curPathIndex--;
		}

		if (transform.position == HomeTarget.LocationVector)
		{
			FlexTarget = DestinationTarget.LocationVector;
			CaravanUnloading();
			curPathIndex++;
		}

		if (path.Count == 0)
		{
			EffecientPathfinding(HomeTarget.LocationVector, DestinationTarget.LocationVector);
		}
		
		if (!ThisParty.isParked && !ThisParty.isRetreating && path.Count != 0)
		{
			if (Vector3.Distance(transform.position, path[curPathIndex]) < 0.5f)
			{
				// The path runs from HomeTarget at index 0 to DestinationTarget at the last index.
				// Heading home walks the index down, heading out walks it up, and it stops at
				// either end.
				if (FlexTarget == path[0] && path[curPathIndex] != path[0])
				{
					curPathIndex -= 1;
				}
				else if (FlexTarget == path[path.Count - 1] && curPathIndex != path.Count - 1)
				{
					curPathIndex += 1;
				}
			}
			MoveToTarget(path[curPathIndex]);
		}
		else
		{
			MoveToTarget(FlexTarget);
		}

		ThisParty.DestroyCaravanIfIndustryIsCaptured(true);
	}

	void SelectMovementRaider()
	{
		SpeakIfRaiderClose();

		if (PartyTarget != null && ThisParty.transform.position == PartyTarget.transform.position)
		{
			ThisParty.isRetreating = true;
		}

		if (!ThisParty.isRetreating && !ThisParty.isAngryAtPlayer && HomeTarget != null)
		{
			// check if there's a caravan we can attack nearby, that is nearlly as close as the player party
			SelectNearestPartyToAttack(Lists.CaravanList);
		}
		

		// choose a tile with the lowest movement cost in the direction of the target
		if (!ThisParty.isRetreating && !ThisParty.isAngryAtPlayer && HomeTarget != null && PartyTarget != null)
		{
			if (Vector3.Distance(ThisParty.transform.position, targetCoords) < 0.5f || targetCoords == Vector3.zero)
			{
				targetCoords = FindCheapestTileToTarget(PartyTarget.transform.position);
			}

			MoveToTarget(targetCoords);
		}

		if (ThisParty.isRetreating && HomeTarget != null)
		{
			RetreatMovement();
		}

		if (ThisParty.isAngryAtPlayer)
		{
			ThisParty.isRetreating = false;

			// target just ghosting
			if (Lists.PlayerPartyList.Count == 0)
			{
				SelectBaseTargetAttack();
				SeekBaseMovement();
				return;
			}

			SelectPartyToTarget(Lists.PlayerPartyList[0]);
			PursueMovement();
		}
	}

	void SelectMovementRefugee()
	{
		// choose a tile with the lowest movement cost in the direction of the target
		if (Vector3.Distance(ThisParty.transform.position, targetCoords) < 0.5f || targetCoords == Vector3.zero)
		{
			targetCoords = FindCheapestTileToTarget(DestinationTarget.LocationVector);
		}
		
		MoveToTarget(targetCoords);

		if (transform.position == DestinationTarget.LocationVector)
		{
			ThisParty.UnloadRefugees(DestinationTarget);
			ThisParty.DestroyParty(); // just disbands once it reaches whatever zone its supposed to move to
		}
	}
	void MoveToTarget(Vector3 _target)
	{
		// The step is per call, with no Time.deltaTime factor. MoveTowards never overshoots, so
		// arrival lands exactly on _target.
		transform.position = Vector3.MoveTowards(transform.position, _target, ThisParty.speed * GameTime.instance.moveSpeed);
		RotateParty(_target);
	}

	void NoMovement()
	{
		transform.position = FlexTarget;
	}

	void RotateParty(Vector3 _target)
	{
		if (_target.x >= ThisParty.transform.position.x)
		{
			// Turning the party 180° about Y would mirror its speech bubble, so the bubble gets
			// the opposite local rotation and its total stays unmirrored.
			ThisParty.transform.localRotation = Quaternion.Euler(0, 0, 0);
			
			// speech bubble counter-rotation
			
			PartySpeechBubble.transform.localRotation = Quaternion.Euler(0, 180, 0);
		}
		else
		{
			ThisParty.transform.localRotation = Quaternion.Euler(0, 180, 0);
			
			// speech bubble counter-rotation
			PartySpeechBubble.transform.localRotation = Quaternion.Euler(0, 0, 0);
		}
	}

	void SeekCapturedLocationMovement()
	{
		CheckIfLocationStillAvailableToAttack();

		if (DestinationTarget == null)
		{
			return;
		}

		// Repaths only when there is no path or the path ends somewhere else, and then restarts at
		// the first waypoint.
		if (path.Count == 0 || path[path.Count - 1] != DestinationTarget.LocationVector)
		{
			EffecientPathfinding(transform.position, DestinationTarget.LocationVector);
			curPathIndex = 0;
		}

		// A waypoint counts as reached within 0.5 units; the index stops at the last one.
		if (Vector3.Distance(transform.position, path[curPathIndex]) < 0.5f && curPathIndex != path.Count - 1)
		{
			curPathIndex += 1;
		}
		MoveToTarget(path[curPathIndex]);
	}

	void SeekBaseMovement()
	{
		SelectBaseTargetAttack();

		if (DestinationTarget == null)
		{
			return;
		}

		if (path.Count == 0 || path[path.Count - 1] != DestinationTarget.LocationVector)
		{
			EffecientPathfinding(transform.position, DestinationTarget.LocationVector);
			curPathIndex = 0;
		}
	
		if (Vector3.Distance(transform.position, path[curPathIndex]) < 0.5f && curPathIndex != path.Count - 1)
		{
			curPathIndex += 1;
		}
		MoveToTarget(path[curPathIndex]);
	}

	void PursueMovement()
	{
		// if target party gets destroyed in combat mid combat
		if (PartyTarget == null)
		{
			ThisParty.isRetreating = true;
			return;
		}

		// A targetCoords of Vector3.zero means no step has been chosen yet. Otherwise a new greedy
		// step is picked only once the party is within 0.5 of the current one.
		if (Vector3.Distance(ThisParty.transform.position, targetCoords) < 0.5f || targetCoords == Vector3.zero)
		{
			targetCoords = FindCheapestTileToTarget(PartyTarget.transform.position);
		}

		// choose a tile with the lowest movement cost in the direction of the target
		MoveToTarget(targetCoords);

		if (ThisParty.partyInViewRadius)
		{
			ThisParty.OpenSpeechBubble(0); // pursuit spotted
		}
	}

	void RetreatMovement()
	{
		if (Vector3.Distance(ThisParty.transform.position, targetCoords) < 0.5f || targetCoords == Vector3.zero)
		{
			targetCoords = FindCheapestTileToTarget(HomeTarget.LocationVector);
		}

		MoveToTarget(targetCoords);

		// Arrival pauses the party for GameData.waitTime ticks before it acts again.
		if (transform.position == HomeTarget.LocationVector)
		{
			PauseMovement();
			ThisParty.isRetreating = false; // stop retreat button
		}
	}

	#endregion //pathfinding
	#region Combat

	// add a number here so the party knows to wait for the battle to end
	void PauseMovement()
	{
		// Update skips movement while pauseCountdown is above zero; PauseCountdown counts it down.
		pauseCountdown = GameData.waitTime;
	}

	void AttackParty(Party _defendingParty)
	{
		switch (ThisParty.partyType)
		{
			case 0:
				break;
			case 1:
				PauseMovement(); // pause movement for both attacking and defending party;
				_defendingParty.ThisPartyPathing.PauseMovement();

				if (!ThisParty.partyInViewRadius)
				{
					GameSounds.instance.PlayDistantCombat();
				}
				else
				{
					GameSounds.instance.PlayOther(14);
				}

				ThisParty.AttackNonHumanRaiders(_defendingParty);
				break;
			case 2:
				PauseMovement(); // pause movement for both attacking and defending party;
				_defendingParty.ThisPartyPathing.PauseMovement();

				if (!ThisParty.partyInViewRadius)
				{
					GameSounds.instance.PlayDistantCombat();
				}
				else
				{
					GameSounds.instance.PlayOther(14);
				}

				ThisParty.AttackNonHumanRaiders(_defendingParty);
		
				break;
			case 3:
				PauseMovement(); // pause movement for both attacking and defending party;
				_defendingParty.ThisPartyPathing.PauseMovement();
				// The attacking human raider party is set to retreat straight away.
				ThisParty.isRetreating = true; // apply advantage to defender
				
				if (!ThisParty.partyInViewRadius)
				{
					GameSounds.instance.PlayDistantCombat();
				}
				else
				{
					GameSounds.instance.PlayOther(14);
				}
			
				ThisParty.AttackCaravan(_defendingParty);
				break;
			case 4:
				break;
			case 5:
				break;
			case 6:
				PauseMovement(); // pause movement for both attacking and defending party;
				_defendingParty.ThisPartyPathing.PauseMovement();

				if (!ThisParty.partyInViewRadius)
				{
					GameSounds.instance.PlayDistantCombat();
				}
				else
				{
					GameSounds.instance.PlayOther(14);
				}

				ThisParty.AttackNonHumanRaiders(_defendingParty);
				break;
		}
	}

	void AttackBase() // raiders have to deal damage equivalent to both of the border towers' hp
	{
		RaiderHideout _raiderBase = Lists.PlayerBaseList[0]; // only one at a time for now

		// the raider hideout is gone, so retreat, and stop seeking the base (while seekingbase is true, they dont retreat)
		if (ThisParty.isSeekingBase && _raiderBase.isDestroyed)
		{
			if (ThisParty.partyType != 6) // expeditionary hive parties dont count
			{
				ThisParty.isSeekingBase = false;
				ThisParty.isRetreating = true;
				return;
			}

			ThisParty.isSeekingBase = false; // for main expeditionary hive only; they target raiders after the player calls the expeditionary off
			ThisParty.isSeekingRaiders = true;
		}

		// if the hideout is destroyed; or the hideout is not found AND the player party is either a raider party OR the main expeditionary party, then dont bother
		if (_raiderBase.isDestroyed || (!_raiderBase.hideoutLocationDiscovered && ThisParty.partyType != 6))
		{
			return;
		}

		// With no defenders attached, the hideout falls without a combat window.
		if (_raiderBase.UnitsAttached.Count <= 0) // allied unit parties dont know when you win unless they check
		{
			_raiderBase.RaiderBaseDefenseLost();
			return;
		}

		BanditBaseWindow.instance.Open(_raiderBase, null, ThisParty , false, false);
	}

	void AttackCapturedLocation(Location _location)
	{
		// FORCE ATTACK CODE; LANE OCCUPATION
		if (ThisParty.partyType == 6) // expeditionary
		{
			ThisParty.UseSiegeMachine(_location);
			ThisParty.UseWeaponOfMassDestruction(_location);
		}

		// A captured location with no units is lost at once.
		if (_location.UnitsAttached.Count != 0) // if fortress captured, but not taken
		{
			LocationScreen.instance.OpenDefenseCombat(_location, ThisParty);
		} else { // automatically win combat without any units
			_location.DefenseLost(true);
		}
	}

	#endregion //combat

	#region Trade Caravan

	void CaravanLoading()
	{
		transform.Translate(0.1f, 0, 0);
		ThisParty.isParked = true; 
		ThisParty.hasJourneyedBefore = true;
		PauseMovement();

		ThisParty.LoadSupplies(DestinationTarget);
	}

	void CaravanUnloading()
	{
		transform.Translate(0.1f, 0, 0);
		ThisParty.isParked = true;
		ThisParty.hasJourneyedBefore = true;
		PauseMovement();

		if (!ThisParty.hasJourneyedBefore)
		{
			return; // dont deposit on the spawn point
		}

		ThisParty.UnloadSupplies(HomeTarget);
	}

	#endregion // traders

	#region Refugee Party

	private void TransferUnitsToParty(List<Unit> _list)
	{
		foreach (Unit U in ThisParty.UnitsAttached)
		{
			_list.Remove(U);
		}
	}

	private void TransferUnitsToLocation(List<Unit> _list)
	{
		foreach (Unit U in ThisParty.UnitsAttached)
		{
			_list.Add(U);
		}

		ThisParty.isParked = true;
	}

	#endregion // Refugee Party

	#region Pathfinding movement

	void Resupply()
	{
		if (ThisParty.partyInViewRadius && !ThisParty.isParked)
		{
			ThisParty.OpenSpeechBubble(3); // resupply
		}

		ThisParty.ReplenishWater();
		ThisParty.ReplenishMeat();
		ThisParty.ReplenishBeer();
		ThisParty.isRetreating = false;
		PauseMovement();
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		// This trigger is the only place CurrentTile changes; terrain speed and neighbour lookups
		// depend on it.
		if (col.CompareTag("Movement") && col.transform.parent.GetComponent<Tile>() != null)
		{
			Tile _tile = col.transform.parent.GetComponent<Tile>(); // only in effecient pathfinding; to remove this; find a way to get the tile grid
			CurrentTile = _tile;
		}

		// settlement
		if (col.gameObject.GetComponent<Settlement>() != null)
		{
			// The settlement object must also carry a Tile component.
			Settlement _settlement = col.gameObject.GetComponent<Tile>().GetComponent<Settlement>(); // find a way to target this without running every time
			if (_settlement.isCaptured)
			{
				if (ThisParty.partyType == 2 || ThisParty.partyType == 6)
				{
					if (!UIStatus.mapWindowOpen && ThisParty.hoursToRemainRetreated <= 0)
					{
						AttackCapturedLocation(_settlement);
					}
				}
			}

			// Non-hostile parties resupply only at their own home or destination, and only while
			// it is not captured.
			if (!_settlement.isCaptured && (_settlement == DestinationTarget || _settlement == HomeTarget))
			{
				if (!ThisParty.isHostileParty)
				{
					Resupply();
				}
			}
		}

		// industry
		if (col.gameObject.GetComponent<Industry>() != null)
		{
			Industry _industry = col.gameObject.GetComponent<Tile>().GetComponent<Industry>(); // find a way to target this without running every time
			if (_industry.isCaptured)
			{
				if (ThisParty.partyType == 2 || ThisParty.partyType == 6)
				{
					if (!UIStatus.mapWindowOpen && ThisParty.hoursToRemainRetreated <= 0)
					{
						AttackCapturedLocation(_industry);
					}
				}
			}

			if (!_industry.isCaptured && (_industry == DestinationTarget || _industry == HomeTarget))
			{
				if (!ThisParty.isHostileParty)
				{
					Resupply();
				}
			}
		} 

		// Player fortress
		if (col.gameObject.GetComponent<Citadel>() != null)
		{
			Citadel _fortress = col.gameObject.GetComponent<Tile>().GetComponent<Citadel>(); // find a way to target this without running every time
			if (_fortress.isCaptured)
			{
				if (ThisParty.partyType == 2 || ThisParty.partyType == 6)
				{
					if (!UIStatus.mapWindowOpen && ThisParty.hoursToRemainRetreated <= 0)
					{
						AttackCapturedLocation(_fortress);
					}
				}
			}
		}

		// Other Parties
		if (ThisParty.partyType == 2 || ThisParty.partyType == 6) // non human raiders
		{
			if (col.gameObject.GetComponent<RaiderParty>() != null)
			{
				AttackParty(col.gameObject.GetComponent<RaiderParty>());
			}

			// Hostiles attack a hideout only if it is the player's base, no map window is open,
			// they are not in retreat hours, and they are not seeking a captured location.
			if (col.gameObject.GetComponent<RaiderHideout>() != null && !UIStatus.mapWindowOpen && ThisParty.hoursToRemainRetreated <= 0 
				&& !ThisParty.isSeekingCapturedLocation && col.gameObject.GetComponent<RaiderHideout>().isPlayerBase)
			{
				AttackBase();
			}
		}

		if (ThisParty.partyType == 3) // human raiders
		{
			if (col.gameObject.GetComponent<Caravan>() != null)
			{
				Caravan _caravan = col.gameObject.GetComponent<Caravan>();
				if (_caravan == PartyTarget)
				{
					AttackParty(_caravan);
				}
			}
		}

		// trap cant detonate itself; so only raider party actually detonates it
		if (col.gameObject.GetComponent<Trap>() != null)
		{
			Trap _trap = col.gameObject.GetComponent<Trap>();

			if (_trap.trapDetonated)
			{
				return; // dont detonate an already detonated trap
			}

			_trap.DetonateTrap();
			
		}
	}

	#endregion // movement/Logic

	#region Events

	void SpeakIfRaiderClose()
	{
		int agroRadius = 250;

		if (ThisParty.partyType == 3)
		{

			if (Lists.PlayerPartyList.Count == 0)
			{
				return; // ghosted player;
			}
			
			Party player = Lists.PlayerPartyList[0];
			if (Vector3.Distance(transform.position, player.transform.position) < agroRadius)
			{
				ThisParty.OpenSpeechBubble(4); // player spotted
			}
		}

		
	}


	void CheckIfPlayerPartyInFront()
	{
		if (Lists.PlayerPartyList.Count == 0)
		{
			return; // ghosted player;
		}
		
		// Only caravans that are not parked run the flee check.
		if (ThisParty.partyType != 4 || ThisParty.isParked) // isParked only changes if run on result = true or false
		{
			return;
		}

		// persistent check
		int agroRadius = 200;
		bool result = false;
	
		Party player = Lists.PlayerPartyList[0];

		if (Lists.PlayerPartyList.Count != 0)
		{
			if (Vector3.Distance(transform.position, player.transform.position) < agroRadius)
			{
				result = true;
			}
			else
			{
				result = false;
			}
		}
	
		if (result)
		{
			if (!Raiders.PlayerOperation.isGovernor)
			{
				ThisParty.OpenSpeechBubble(2); // caravan spotted
			} else {
				ThisParty.OpenSpeechBubble(6); // caravan allied
			}
		}

		if (result)
		{
			// Each frame in range resets the flee timer to 5 seconds, so the caravan keeps fleeing
			// until it has been out of range for 5 seconds.
			fleeDuration = 5;
		}
		
		if (fleeDuration > 0)
		{
			ThisParty.isRetreating = true;
			fleeDuration -= Time.deltaTime;
			// Steps toward the neighbour farthest from the player among those farther away than
			// the current distance.
			MoveToTarget(FindTileToFleeTo(player.transform.position, Vector3.Distance(transform.position, player.transform.position)));
		}
		else
		{
			// Once the flee timer runs out, clearing isRetreating here overrides any other retreat
			// state for caravans.
			ThisParty.isRetreating = false;
		}
	}

	#endregion //events

	#region Tickable Code

	void PartyVisibility()
	{
		if (!ThisParty.partyInViewRadius)
		{
			return;
		}
		
		// Lower on screen draws in front: y = 250 gives order -25 and y = -250 gives 25. The order
		// only updates while the party is in view.
		gameObject.GetComponent<SpriteRenderer>().sortingOrder = (int)(-transform.position.y * 0.1f);

		if (ThisParty.isParked)
		{
			PartyRenderer.enabled = false;
		} else {
			PartyRenderer.enabled = true;
		}
	}

	/// <summary>
	/// Runs once per tick from outside this class. At zero a parked party is unparked, which also
	/// lets PartyVisibility show it again.
	/// </summary>
	public void PauseCountdown()
	{
		if (pauseCountdown > 0)
		{
			pauseCountdown -= 1;
		}
		
		if (pauseCountdown == 0 && ThisParty.isParked)
		{
			ThisParty.isParked = false;
		}
	}

	public void ChangeSpriteIfMounted()
	{
		// hostile mounted
		if (ThisParty.partyType == 2)
		{
			if (ThisParty.CheckAllPartyMounted())
			{
				PartyRenderer.sprite = GameSprites.instance.Party[5];
				
			}
			else
			{
				PartyRenderer.sprite = GameSprites.instance.Party[4];
			}
		}

		// raiders mounted
		if (ThisParty.partyType == 3)
		{
			if (ThisParty.CheckAllPartyMounted())
			{
				PartyRenderer.sprite = GameSprites.instance.Party[3];
			}
			else
			{
				PartyRenderer.sprite = GameSprites.instance.Party[2];
			}
		}

		// expy mounted
		if (ThisParty.partyType == 6)
		{
			if (ThisParty.CheckAllPartyMounted())
			{
				PartyRenderer.sprite = GameSprites.instance.Party[8];
			}
			else
			{
				PartyRenderer.sprite = GameSprites.instance.Party[7];
			}
		}


	}

	void CheckPartySpeed()
	{
		switch (ThisParty.partyType)
		{
			case 0:
				break;
			case 1:
				// Speed is reset from the base value on every call before the terrain division, so
				// the division never compounds.
				ThisParty.speed = GameData.baseHostileSpeed;
				break;
			case 2:
				ThisParty.speed = GameData.baseHostileSpeed;
				break;
			case 3:
				ThisParty.speed = GameData.baseHostileSpeed;
				break;
			case 4:
				ThisParty.speed = GameData.baseCaravanSpeed;
				break;
			case 5:
				ThisParty.speed = GameData.baseRefugeeSpeed;
				break;
			case 6:
				ThisParty.speed = GameData.baseHostileSpeed;
				break;

		}

		// hindrance by terrain
		if (CurrentTile != null)
		{
			// movementSpeed acts as a divisor here, so 2 halves the base speed. The same value is
			// the exponent of the step cost in EffecientPathfinding.
			ThisParty.speed /= CurrentTile.movementSpeed;
		}
	}

	// i am masively branching this function to be used in targeting locations, but i'm not smart enough to write one function that does both things
	public void EffecientPathfinding(Vector3 _start, Vector3 _target) // this is not enough by itself. climbing structures sometimes costs a lot to get to a nonweighted option
	{
		Vector2 StartTile = Vector2.zero;
		Vector2 DestTile = Vector2.zero;

		for (int i = 0; i < WorldMapHex.gridHeight; i++)
		{
			for (int j = 0; j < WorldMapHex.gridWidth; j++)
			{
				// An exact position match counts. Non-caravan parties also accept the tile they
				// stand on. A later match in the scan overwrites an earlier one.
				if (WorldMapHex.instance.TileGrid[j, i].transform.position == _start || (ThisParty.partyType != 4 && transform.position == WorldMapHex.instance.TileGrid[j, i].transform.position))
				{
					StartTile = new Vector2(j, i);
				}
				if (WorldMapHex.instance.TileGrid[j, i].transform.position == _target)
				{
					DestTile = new Vector2(j, i);
				}
			}
		}

		// (0,0) doubles as "not found" here. The nearest-tile scan then runs, and it returns (0,0)
		// anyway when that tile really is the start.
		if (StartTile == Vector2.zero)
		{
			StartTile = FindNearestTile(_start);
		}
		
		if (DestTile == Vector2.zero)
		{
			DestTile = FindNearestTile(_target);
		}
		
		open.Clear();
		closed.Clear();
		open.Add(StartTile);

		while (open.Count > 0)
		{
			Vector2 currentTile = open[0];
			for (int i = 1; i < open.Count; i++)
			{
				// Picks the open tile with the lowest fCost, breaking ties by lower hCost. This is
				// a linear scan, so each pick costs one pass over open.
				if (WorldMapHex.instance.TileGrid[(int)open[i].x, (int)open[i].y].fCost < WorldMapHex.instance.TileGrid[(int)currentTile.x, (int)currentTile.y].fCost ||
					(WorldMapHex.instance.TileGrid[(int)open[i].x, (int)open[i].y].fCost == WorldMapHex.instance.TileGrid[(int)currentTile.x, (int)currentTile.y].fCost
					&& WorldMapHex.instance.TileGrid[(int)open[i].x, (int)open[i].y].hCost < WorldMapHex.instance.TileGrid[(int)currentTile.x, (int)currentTile.y].hCost))
				{
					currentTile = open[i];
				}
			}

			open.Remove(currentTile);
			closed.Add(currentTile);

			if (WorldMapHex.instance.TileGrid[(int)currentTile.x, (int)currentTile.y] == DestinationTarget)
			{
				break;
			}

			foreach (Vector2 N in CheckAdjacent(currentTile.x, currentTile.y))
			{
				if (closed.Contains(N))
				{
					continue; // skip, because this one is already finished
				}

				int newCostToNeighbour = WorldMapHex.instance.TileGrid[(int)currentTile.x, (int)currentTile.y].gCost + 10;
				if (newCostToNeighbour < WorldMapHex.instance.TileGrid[(int)N.x, (int)N.y].gCost || !open.Contains(N))
				{
					// Step cost is 100 raised to the tile's movementSpeed, plus the parent's
					// gCost, plus 10. A tile with movementSpeed 1 adds 110 and one with 2 adds
					// 10010, so one slow tile outweighs dozens of fast ones. The cost is written
					// onto the shared Tile, so each search leaves its costs on the grid.
					WorldMapHex.instance.TileGrid[(int)N.x, (int)N.y].gCost = Mathf.RoundToInt(Mathf.Pow(100, (WorldMapHex.instance.TileGrid[(int)N.x, (int)N.y].movementSpeed)) + newCostToNeighbour); // 100 is the exponential number
					// hCost is the straight grid distance in tile units, e.g. 3 for three columns
					// apart. That is tiny next to the 110 or more added per step, so ordering
					// follows gCost almost entirely.
					WorldMapHex.instance.TileGrid[(int)N.x, (int)N.y].hCost = Mathf.RoundToInt(Vector2.Distance(N, DestTile));
					WorldMapHex.instance.TileGrid[(int)N.x, (int)N.y].parentCoords = currentTile;

					// manually calc items that cost zero.
					if (WorldMapHex.instance.TileGrid[(int)N.x, (int)N.y] == WorldMapHex.instance.TileGrid[(int)DestTile.x, (int)DestTile.y])
					{
						WorldMapHex.instance.TileGrid[(int)N.x, (int)N.y].gCost = 0;
					}

					if (!open.Contains(N))
					{
						open.Add(N);
					}
				}
			}
		}
		// CreatePath reads the parentCoords this search just wrote, so no other search may run in
		// between.
		CreatePath(StartTile, DestTile);

	}

	// for pathfinding only; not used in CheapestPath<> to target
	Vector2 FindNearestTile(Vector3 _position)
	{
		// Scans the whole grid. On equal distance, the first tile in row-then-column order is
		// kept.
		float closestDist = 9999999f;
		Vector2 StartVector = Vector2.zero;

		for (int i = 0; i < WorldMapHex.gridHeight; i++)
		{
			for (int j = 0; j < WorldMapHex.gridWidth; j++)
			{
				float dist = Vector3.Distance(WorldMapHex.instance.TileGrid[j, i].transform.position, _position);
				if (dist < closestDist)
				{
					StartVector = new Vector2(j, i);
					closestDist = dist;
				}
			}
		}
		return StartVector;
	}


	List<Vector2> CheckAdjacent(float x, float y)
	{
		List<Vector2> adjacents = new List<Vector2>();

		// for EVEN ROWS- 0, 2 ect. basically, the odd numbers are indented
		if (y % 2 == 0)
		{
			if (y - 1 >= 0)
			{
				if (x - 1 >= 0)
				{
					adjacents.Add(new Vector2(x - 1, y - 1));
				}

				adjacents.Add(new Vector2(x, y - 1));
			}

			if (y + 1 < WorldMapHex.gridHeight)
			{
				if (x - 1 >= 0)
				{
					adjacents.Add(new Vector2(x - 1, y + 1));
				}

				adjacents.Add(new Vector2(x, y + 1));
			}
		}
		else
		{
			
			if (y - 1 >= 0)
			{
				adjacents.Add(new Vector2(x, y - 1));
				if (x + 1 < WorldMapHex.gridWidth) // remove the indent because this cant happen on the rightmost tiles
				{
					adjacents.Add(new Vector2(x + 1, y - 1));
				}
			}
			

			if (y + 1 < WorldMapHex.gridHeight)
			{
				adjacents.Add(new Vector2(x, y + 1));
				if (x + 1 < WorldMapHex.gridWidth) // remove the indent because this cant happen on the rightmost tiles
				{
					adjacents.Add(new Vector2(x + 1, y + 1));
				}
			}
		}

		if (x + 1 < WorldMapHex.gridWidth)
		{
			adjacents.Add(new Vector2(x + 1, y));
		}

		if (x - 1 >= 0)
		{
			adjacents.Add(new Vector2(x - 1, y));
		}

		return adjacents;
	}

	void CreatePath(Vector2 _start, Vector2 _target)
	{
		List<Vector3> waypoints = new List<Vector3>();
		Vector2 currentTile = _target;

		// Walks parentCoords back from the target and ends only when the chain reaches _start, so
		// the target must be one the search just reached.
		while (currentTile != _start)
		{
			Tile TileLink = WorldMapHex.instance.TileGrid[(int)currentTile.x, (int)currentTile.y];
			waypoints.Add(TileLink.gameObject.transform.position);
			currentTile = TileLink.parentCoords;
		}
		waypoints.Add(WorldMapHex.instance.TileGrid[(int)currentTile.x, (int)currentTile.y].gameObject.transform.position); // add the first parent as well
		waypoints.Reverse();

		path = waypoints;

		// start at the first waypoint if the party is closer to it than the next waypoint is
		if (path.Count < 2 || Vector3.Distance(ThisParty.transform.position, path[0]) <= Vector3.Distance(path[0], path[1]))
		{
			curPathIndex = 0;
		}
	}


	Vector3 FindTileToFleeTo(Vector3 _partyPos, float _dist)
	{
		// Starts at the player's own position, at distance 0, so any neighbour farther than _dist
		// replaces it. If none is farther, the player's position is returned.
		Vector3 _destination = _partyPos;

		int xCoord = 0;
		int yCoord = 0;

		for (int y = 0; y < WorldMapHex.gridHeight; y++) // find the x y coordinate of my tile
		{
			for (int x = 0; x < WorldMapHex.gridWidth; x++)
			{
				// CurrentTile is set only by the "Movement" trigger; until then no tile matches
				// and (0,0) is used.
				if (WorldMapHex.instance.TileGrid[x, y] == CurrentTile) // the original way of finding the tile was broken after adding new rows to each side
				{
					xCoord = x;
					yCoord = y;
				}
			}
		}


		// go through list of nearby tiles, and find one thats outside a range of the player
		// if EVEN row
		if (yCoord % 2 == 0)
		{
			if (yCoord - 1 >= 0)
			{
				if (xCoord - 1 >= 0)
				{
					Vector3 _targetStart = (WorldMapHex.instance.TileGrid[xCoord - 1, yCoord - 1].transform.position);

					if (Vector3.Distance(_targetStart, _partyPos) > _dist)
					{
						if (Vector3.Distance(_targetStart, _partyPos) > Vector3.Distance(_destination, _partyPos))
						{
							_destination = _targetStart;
						}
					}
				}

				Vector3 _targetMid = WorldMapHex.instance.TileGrid[xCoord, yCoord - 1].transform.position;

				if (Vector3.Distance(_targetMid, _partyPos) > _dist)
				{
					if (Vector3.Distance(_targetMid, _partyPos) > Vector3.Distance(_destination, _partyPos))
					{
						_destination = _targetMid;
					}
				}
			}

			if (yCoord + 1 < WorldMapHex.gridHeight)
			{
				if (xCoord - 1 >= 0)
				{
					Vector3 _targetStartHigh = WorldMapHex.instance.TileGrid[xCoord - 1, yCoord + 1].transform.position;

					if (Vector3.Distance(_targetStartHigh, _partyPos) > _dist)
					{
						if (Vector3.Distance(_targetStartHigh, _partyPos) > Vector3.Distance(_destination, _partyPos))
						{
							_destination = _targetStartHigh;
						}
					}
				}

				Vector3 _targetMidHigh = WorldMapHex.instance.TileGrid[xCoord, yCoord + 1].transform.position;

				if (Vector3.Distance(_targetMidHigh, _partyPos) > _dist)
				{
					if (Vector3.Distance(_targetMidHigh, _partyPos) > Vector3.Distance(_destination, _partyPos))
					{
						_destination = _targetMidHigh;
					}
				}
			}
		}
		else
		{
			if (yCoord - 1 >= 0)
			{
				Vector3 _targetMidUpper = WorldMapHex.instance.TileGrid[xCoord, yCoord - 1].transform.position;

				if (Vector3.Distance(_targetMidUpper, _partyPos) > _dist)
				{
					if (Vector3.Distance(_targetMidUpper, _partyPos) > Vector3.Distance(_destination, _partyPos))
					{
						_destination = _targetMidUpper;
					}
				}

				if (xCoord + 1 < WorldMapHex.gridWidth)
				{
					Vector3 _targetEndUpper = WorldMapHex.instance.TileGrid[xCoord + 1, yCoord - 1].transform.position;

					if (Vector3.Distance(_targetEndUpper, _partyPos) > _dist)
					{
						if (Vector3.Distance(_targetEndUpper, _partyPos) > Vector3.Distance(_destination, _partyPos))
						{
							_destination = _targetEndUpper;
						}
					}
				}
			}

			if (yCoord + 1 < WorldMapHex.gridHeight)
			{
				Vector3 _targetMidLower = WorldMapHex.instance.TileGrid[xCoord, yCoord + 1].transform.position;

				if (Vector3.Distance(_targetMidLower, _partyPos) > _dist)
				{
					if (Vector3.Distance(_targetMidLower, _partyPos) > Vector3.Distance(_destination, _partyPos))
					{
						_destination = _targetMidLower;
					}
				}

				if (xCoord + 1 < WorldMapHex.gridWidth)
				{
					Vector3 _targetEndLower = WorldMapHex.instance.TileGrid[xCoord + 1, yCoord + 1].transform.position;

					if (Vector3.Distance(_targetEndLower, _partyPos) > _dist)
					{
						if (Vector3.Distance(_targetEndLower, _partyPos) > Vector3.Distance(_destination, _partyPos))
						{
							_destination = _targetEndLower;
						}
					}
				}
			}
		}


		if (xCoord + 1 < WorldMapHex.gridWidth)
		{
			Vector3 _targetEnd = WorldMapHex.instance.TileGrid[xCoord + 1, yCoord].transform.position;

			if (Vector3.Distance(_targetEnd, _partyPos) > _dist)
			{
				if (Vector3.Distance(_targetEnd, _partyPos) > Vector3.Distance(_destination, _partyPos))
				{
					_destination = _targetEnd;
				}
			}
		}

		if (xCoord - 1 >= 0)
		{
			Vector3 _targetStart = WorldMapHex.instance.TileGrid[xCoord - 1, yCoord].transform.position;

			if (Vector3.Distance(_targetStart, _partyPos) > _dist)
			{
				if (Vector3.Distance(_targetStart, _partyPos) > Vector3.Distance(_destination, _partyPos))
				{
					_destination = _targetStart;
				}
			}
		}


		return _destination;
	}

	// grabs a random tile within a shape; that has the lowest cost tile; that overlaps it. (therefore they move on the same direction.
	Vector3 FindCheapestTileToTarget(Vector3 _destination)
	{
		// If no neighbour is closer to _destination than the party, the destination itself is
		// returned and the party heads straight for it.
		Vector3 _target = _destination;

		Tile _cheapestTile = null;
		List<Tile> tilePath = new List<Tile>();

		// i realize this is very similar to the other - i just made this function last and copypasted part of it to increase speed
		int xCoord = 0;
		int yCoord = 0;

		for (int y = 0; y < WorldMapHex.gridHeight; y++) // find the x y coordinate of my tile
		{
			for (int x = 0; x < WorldMapHex.gridWidth; x++)
			{
				// If no tile matches, xCoord and yCoord stay 0 and the neighbours of tile (0,0)
				// are used.
				if (WorldMapHex.instance.TileGrid[x, y] == CurrentTile || WorldMapHex.instance.TileGrid[x, y].transform.position == ThisParty.transform.position)
				{
					xCoord = x;
					yCoord = y;
				}
			}
		}

		// Only neighbours strictly closer than this distance become candidates, so each greedy
		// step moves toward the target.
		float distToTargetTile = Vector3.Distance(transform.position, _destination);

		if (yCoord % 2 == 0)
		{
			if (yCoord - 1 >= 0)
			{
				if (xCoord - 1 >= 0)
				{
					Tile _targetStart = WorldMapHex.instance.TileGrid[xCoord - 1, yCoord - 1];

					if (Vector3.Distance(_targetStart.transform.position, _destination) < distToTargetTile)
					{
						tilePath.Add(_targetStart);
					}
				}

				Tile _targetMid = WorldMapHex.instance.TileGrid[xCoord, yCoord - 1];

				if (Vector3.Distance(_targetMid.transform.position, _destination) < distToTargetTile)
				{
					tilePath.Add(_targetMid);
				}
			}

			if (yCoord + 1 < WorldMapHex.gridHeight)
			{
				if (xCoord - 1 >= 0)
				{
					Tile _targetStartHigh = WorldMapHex.instance.TileGrid[xCoord - 1, yCoord + 1];

					if (Vector3.Distance(_targetStartHigh.transform.position, _destination) < distToTargetTile)
					{
						tilePath.Add(_targetStartHigh);
					}
				}

				Tile _targetMidHigh = WorldMapHex.instance.TileGrid[xCoord, yCoord + 1];

				if (Vector3.Distance(_targetMidHigh.transform.position, _destination) < distToTargetTile)
				{
					tilePath.Add(_targetMidHigh);
				}
			}
		}
		else
		{
			if (yCoord - 1 >= 0)
			{
				Tile _targetMidUpper = WorldMapHex.instance.TileGrid[xCoord, yCoord - 1];

				if (Vector3.Distance(_targetMidUpper.transform.position, _destination) < distToTargetTile)
				{
					tilePath.Add(_targetMidUpper);
				}

				if (xCoord + 1 < WorldMapHex.gridWidth)
				{
					Tile _targetEndUpper = WorldMapHex.instance.TileGrid[xCoord + 1, yCoord - 1];

					if (Vector3.Distance(_targetEndUpper.transform.position, _destination) < distToTargetTile)
					{
						tilePath.Add(_targetEndUpper);
					}
				}
			}

			if (yCoord + 1 < WorldMapHex.gridHeight)
			{
				Tile _targetMidLower = WorldMapHex.instance.TileGrid[xCoord, yCoord + 1];

				if (Vector3.Distance(_targetMidLower.transform.position, _destination) < distToTargetTile)
				{
					tilePath.Add(_targetMidLower);
				}

				if (xCoord + 1 < WorldMapHex.gridWidth)
				{
					Tile _targetEndLower = WorldMapHex.instance.TileGrid[xCoord + 1, yCoord + 1];

					if (Vector3.Distance(_targetEndLower.transform.position, _destination) < distToTargetTile)
					{
						tilePath.Add(_targetEndLower);
					}
				}
			}
		}


		if (xCoord + 1 < WorldMapHex.gridWidth)
		{
			Tile _targetEnd = WorldMapHex.instance.TileGrid[xCoord + 1, yCoord];

			if (Vector3.Distance(_targetEnd.transform.position, _destination) < distToTargetTile)
			{
				tilePath.Add(_targetEnd);
			}
		}

		if (xCoord - 1 >= 0)
		{
			Tile _targetStart = WorldMapHex.instance.TileGrid[xCoord - 1, yCoord];

			if (Vector3.Distance(_targetStart.transform.position, _destination) < distToTargetTile)
			{
				tilePath.Add(_targetStart);
			}
		}

		// Among the closer neighbours the lowest movementSpeed wins. On a tie the one added
		// earlier in the checks above is kept.
		foreach (Tile T in tilePath)
		{
			if (_cheapestTile == null)
			{
				_cheapestTile = T;
			}
			else if (T.movementSpeed < _cheapestTile.movementSpeed)
			{
				_cheapestTile = T;
			}
		}

		// ensure that AI doesnt become a dumbass
		if (_cheapestTile != null)
		{
			_target = _cheapestTile.transform.position;
		}

		return _target;
	}


	#endregion //other methods

	#region Saving

	public string Save()
	{
		string home = HomeTarget != null ? HomeTarget.gameObject.name : "null";
		string destination = DestinationTarget != null ? DestinationTarget.gameObject.name : "null";
		string party = PartyTarget != null ? PartyTarget.gameObject.name : "null";

		// Nine pipe-separated fields in a fixed order: home, destination, party target, FlexTarget
		// x, y, z, pauseCountdown, swappedTarget, curPathIndex. Names must not contain '|'. Floats
		// use the current culture, so saving and loading need the same one.
		return home + "|" + destination + "|" + party + "|" + FlexTarget.x.ToString() + "|" + FlexTarget.y.ToString() + "|" + FlexTarget.z.ToString() + "|" + pauseCountdown.ToString() + "|" + ((swappedTarget == true) ? "True" : "False") + "|" + curPathIndex.ToString();
	}

	public string Load(string _string)
	{
		string[] array = _string.Split('|');
		 
		// Field 0 is not read back, so HomeTarget keeps its current value. Objects are looked up
		// by name, so names must be unique in the scene.
		DestinationTarget = (array[1] == "null") ? null : GameObject.Find(array[1]).GetComponent<Location>();
		// PartyTarget is restored only when it is already set.
		if (PartyTarget != null)
		{
			PartyTarget = (array[2] == "null") ? null : GameObject.Find(array[2]).GetComponent<Party>();
		}

		FlexTarget = new Vector3(float.Parse(array[3]), float.Parse(array[4]), float.Parse(array[5]));
		pauseCountdown = int.Parse(array[6]);
		swappedTarget = (array[7] == "True");
		curPathIndex = int.Parse(array[8]);
		return _string;
	}

	#endregion // saving
}
