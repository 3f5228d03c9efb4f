/*
 * Declares a UnitSkill subclass with no members of its own, so it acts exactly like the base
 * class.
 */
using UnityEngine;

public class BersekerSkill : UnitSkill {
    
}
