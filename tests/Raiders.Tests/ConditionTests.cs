/*
 * Each test builds a bare Unit with round figures, afflicts it through Unit's own methods or
 * lists, and compares the six figures gathered by Figures before and after. The constructor seeds
 * the random generator, resets the shared static game data and adds one player base. Dispose
 * resets that shared state again, so each test starts from the same globals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Injuries, permanent injuries, sickness and diseases through Unit's own methods and hourly countdowns.
public class ConditionTests : IDisposable
{
    public ConditionTests()
    {
        GameText.English();
        // The fixed seed makes the rolled injury, sickness and durations the same on every run.
        UnityEngine.Random.InitState(11);
        Raiders.PlayerOperation = new PlayerOrganization();
        Raiders.MiscGameData = new MiscData();
        Lists.PlayerBaseList.Add(new GameObject("Hideout").AddComponent<RaiderHideout>());
        // The scene is built only when no GameTime instance exists yet, so later tests reuse the
        // one already built.
        if (GameTime.instance == null) Scene.Build();
    }

    public void Dispose()
    {
        Raiders.PlayerOperation = new PlayerOrganization();
        Raiders.MiscGameData = new MiscData();
        Lists.PlayerBaseList.Clear();
    }

    // A hostile-owned raider (the journal is the player's) with round figures.
    static Unit Raider() => new Unit { unitName = "Gus", hitPoints = 100, hitChance = 50, hitDamage = 50, criticalChance = 50, criticalDamage = 50, initiative = 200, morale = 650 };

    // The figures by the GameText names that the penalty descriptions use.
    static Dictionary<string, int> Figures(Unit u) => new Dictionary<string, int>
    {
        [GameText.initiative] = u.GetInitiative(), [GameText.hitPoints] = u.GetHitPoints(), [GameText.hitChance] = u.GetHitChance(),
        [GameText.hitDamage] = u.GetHitDamage(), [GameText.criticalChance] = u.GetCriticalChance(), [GameText.criticalDamage] = u.GetCriticalDamage(),
    };

    // A projectile injury (as the fortifications inflict) takes its penalty from the raider until its hours have
    // counted down; then it is healed and the figures are back.
    [Fact]
    public void AnInjurysPenaltyAppliesAndEndsAfterItsDuration()
    {
        Unit unit = Raider();
        // A snapshot taken before the affliction; later Assert.Equal calls compare it with fresh
        // figures key by key.
        var before = Figures(unit);

        // Group 2 yields injury numbers 24 to 35, the same twelve-number span per group that the
        // description test checks for InitializeInjury.
        unit.SelectInjury(2);

        Injury injury = Assert.Single(unit.InjuryList);
        Assert.InRange(injury.injuryNumber, 24, 35);
        Assert.True(unit.isInjured);
        Assert.NotEqual(before, Figures(unit));
        // This runs one countdown fewer than the duration, so the injury must still be listed.
        // With a duration of 5, four countdowns leave one hour, and the fifth countdown below
        // removes it.
        for (int hour = injury.injuryDuration; hour > 1; hour--) unit.CountdownInjuryDuration();
        Assert.Single(unit.InjuryList);

        unit.CountdownInjuryDuration();
        Assert.Empty(unit.InjuryList);
        Assert.False(unit.isInjured);
        Assert.Equal(before, Figures(unit));
    }

    // Sickness lasts its hours and a disease stays; both take their penalties while they last.
    [Fact]
    public void SicknessCountsDownAndADiseaseStays()
    {
        Unit unit = Raider();
        var before = Figures(unit);

        unit.ApplySickness();
        var disease = new Disease();
        disease.InitializeDisease(11);
        unit.ApplyDisease(disease);

        Sickness sickness = Assert.Single(unit.SicknessList);
        // Hit chance loses the large disease penalty, plus the sickness penalty only when sickness
        // number 2 was rolled; by this check no other sickness touches hit chance.
        Assert.Equal(before[GameText.hitChance] - GameData.diseasePenaltyLarge - (sickness.sicknessNumber == 2 ? GameData.sicknessPenalty : 0), unit.GetHitChance());
        for (int hour = sickness.sicknessDuration; hour > 1; hour--) unit.CountdownSicknessDuration();
        unit.CountdownSicknessDuration();

        Assert.Empty(unit.SicknessList);
        Assert.False(unit.isSick);
        // After the sickness is gone, only the disease remains, so only its penalty stays on hit
        // chance.
        Assert.Equal(new[] { 11 }, unit.DiseaseNumbers);
        Assert.Equal(before[GameText.hitChance] - GameData.diseasePenaltyLarge, unit.GetHitChance());
    }

    // Every injury, permanent injury, sickness and disease says in its description the penalty that Unit deducts
    // for it, and each injury names the permanent injury it may leave.
    [Fact]
    public void EveryConditionDescribesThePenaltyUnitDeducts()
    {
        var injuries = new Dictionary<int, Injury>();
        // Cycling i % 3 draws from all three groups in turn. The loop stops once all 36 numbers
        // are seen or after 5000 draws, so a number that never comes fails the range check below
        // instead of looping forever.
        for (int i = 0; injuries.Count < 36 && i < 5000; i++)
        {
            var injury = new Injury();
            injury.InitializeInjury(i % 3);
            Assert.InRange(injury.injuryNumber, (i % 3) * 12, (i % 3) * 12 + 11);
            // Within each group of twelve, the first six numbers are short and the last six long;
            // number 19 gives 19 % 12 = 7, so it is long.
            Assert.Equal(injury.injuryNumber % 12 < 6 ? GameData.injuryLengthShort : GameData.injuryLengthLong, injury.injuryDuration);
            injuries[injury.injuryNumber] = injury;
        }
        var sicknesses = new Dictionary<int, Sickness>();
        for (int i = 0; i < 500; i++) { var s = new Sickness(); sicknesses[s.sicknessNumber] = s; }
        Assert.Equal(Enumerable.Range(0, 36), injuries.Keys.OrderBy(k => k));
        Assert.Equal(Enumerable.Range(0, 6), sicknesses.Keys.OrderBy(k => k));

        var cases = new List<(string name, string penalty, Action<Unit> afflict)>();
        foreach (Injury injury in injuries.Values)
            cases.Add((injury.injuryName, injury.injuryPenaltyDescription, u => u.InjuryList.Add(injury)));
        foreach (Sickness sickness in sicknesses.Values)
            cases.Add((sickness.sicknessName, sickness.sicknessPenaltyDescription, u => u.SicknessList.Add(sickness)));
        foreach (int n in new[] { 0, 1, 2, 3, 10, 11, 12, 13 })
        {
            var disease = new Disease();
            disease.InitializeDisease(n);
            cases.Add((disease.diseaseName, disease.diseasePenaltyDescription, u => u.ApplyDisease(disease)));
        }
        // Permanent types 0 to 25 are tested, plus every type an injury can leave; a repeated type
        // only repeats its case.
        foreach (int n in Enumerable.Range(0, 26).Concat(injuries.Values.Select(i => i.permanentInjuryType)))
        {
            var permanent = new PermanentInjury();
            permanent.InitializePermenantInjury(n);
            cases.Add((permanent.permanentInjuryName, permanent.permanentInjuryPenaltyDescription, u => u.ApplyPermanentInjury(permanent)));
        }

        foreach (var (name, penalty, afflict) in cases)
        {
            Assert.False(string.IsNullOrEmpty(name));
            Unit unit = Raider();
            var expected = Figures(unit);
            // Each "(-N) Name" in the text subtracts N from that figure. Example: "(-10) Hit
            // Chance" subtracts 10 from the hit chance entry. A name that is not one of the six
            // keys throws on the lookup.
            foreach (Match m in Regex.Matches(penalty, @"\(-(\d+)\) ([A-Za-z ]+)"))
                expected[m.Groups[2].Value] -= int.Parse(m.Groups[1].Value);
            // Unless the text is GameText.none, it must state at least one deduction.
            Assert.True(penalty == GameText.none || expected.Values.Sum() < Figures(unit).Values.Sum(), name + ": " + penalty);
            afflict(unit);
            var actual = Figures(unit);
            // Every figure must match, so figures the text does not mention must stay unchanged.
            Assert.True(expected.All(f => actual[f.Key] == f.Value), name + " (" + penalty + "): " + string.Join(", ", actual));
        }
    }
}
