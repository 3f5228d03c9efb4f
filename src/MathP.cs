/*
 * Static combat helpers: tolerance comparisons, half-up rounding, linear interpolation, ordering
 * targets by squared distance, and three damage routines. Each damage routine ignores targets
 * whose _Visible is false. It spends one shield charge through BlockAttack when blocking is
 * requested and charges remain. Otherwise it subtracts percent-reduced, clamped, rounded damage
 * from curHP and calls RefrestHealthBar.
 */
using UnityEngine;

public class MathP:MonoBehaviour {

		public static bool RoughlyEqual(float a,float b)
		{
				float epsilon=0.01f;
				// The comparison is strict, so a difference of exactly 0.01 is not equal.
				if(Mathf.Abs(a-b)<epsilon)
						return true;
				return false;
		}
		public static bool RoughlyEqual(float a,float b,float treshold)
		{
				if(Mathf.Abs(a-b)<treshold)
						return true;
				return false;
		}

		public static int Rounding(float number)
		{
				// The fraction is compared against 0.5, so 2.5 becomes 3 and 2.4 becomes 2.
				if(number-(int)number*1.0f>=0.5f)
						return (int)number+1;
				
				return (int)number;
		}

		public static void PhysicNearDamage(float damage,InforUnitBar target,bool BlockByShield=true,bool SpecicalAttack=false)
		{
				if (!target._Visible)
						return;
				target.HitMelee = true;
				int TotalDamage = 0;
				if (BlockByShield && target._ShieldNumber > 0) {
						target._ShieldNumber--;
						target.BlockAttack ();
				}
				else {
						// Armour and defence are averaged as a percentage: damage 100, armour 20,
						// defence 10 and no buffs gives 100 - 30/2 = 85. Clamping to curHP keeps
						// health from going below zero.
						TotalDamage = Rounding(Mathf.Clamp (damage - (damage / 100.0f) * (target.armor + target._BuffArmor + target.defense + target._BuffDefense) / 2, 0, target.curHP));
						target.curHP -= TotalDamage;
						target.RefrestHealthBar (TotalDamage, SpecicalAttack);
				}
				
		}
		
		public static void PhysicRangeDamage(float damage,InforUnitBar target,bool BlockByShield=true,bool SpecicalAttack=false)
		{
				if (!target._Visible)
						return;
				int TotalDamage=0;
				if (BlockByShield && target._ShieldNumber>0)
				{
						target._ShieldNumber--;
						target.BlockAttack();
				}
				else
				{
						// Only armour reduces ranged damage, so damage 100 with armour 20 deals
						// 80.
						TotalDamage=Rounding(Mathf.Clamp(damage-(damage/100.0f)*(target.armor+target._BuffArmor),0,target.curHP));
						target.curHP -= TotalDamage;
						target.RefrestHealthBar (TotalDamage, SpecicalAttack);
				}
		}

		public static void MagicDamage(float damage,InforUnitBar target,bool BlockByShield=true,bool SpecicalAttack=false, bool near=false)
		{
				if (!target._Visible)
						return;
				
				if(near)
				target.HitMelee = true;
				int TotalDamage=0;
				if (BlockByShield && target._ShieldNumber>0)
				{
						print("block buy shield");
						target._ShieldNumber--;
						target.BlockAttack();
				}
				else
				{
						TotalDamage=Rounding(Mathf.Clamp(damage-(damage/100.0f)*(target.magicRes+target._BuffMagicRes),0,target.curHP));
						target.curHP -= TotalDamage;
						target.RefrestHealthBar (TotalDamage, SpecicalAttack);
				}
		}

		public static GameObject[]  SortTargetsByDistance(GameObject[] targets,Transform myTransform){
				// Setting i to -1 after a swap restarts the scan from index 0, so the loop ends
				// only when one pass makes no swaps.
				for(int i=0;i<targets.Length-1;i++)
				{
						float distanceA=(targets[i].transform.position-myTransform.position).sqrMagnitude;
						float distanceB=(targets[i+1].transform.position-myTransform.position).sqrMagnitude;
						if(distanceB<distanceA)
						{
								GameObject tmpTarget=targets[i];
								targets[i]=targets[i+1];
								targets[i+1]=tmpTarget;
								i=-1;
						}
				}
				return targets;
		}
		public static GameObject  SortTargetsByDistance(GameObject[] targets,Vector3 positon){
				for(int i=0;i<targets.Length-1;i++)
				{
						float distanceA=(targets[i].transform.position-positon).sqrMagnitude;
						float distanceB=(targets[i+1].transform.position-positon).sqrMagnitude;
						if(distanceB<distanceA)
						{
								GameObject tmpTarget=targets[i];
								targets[i]=targets[i+1];
								targets[i+1]=tmpTarget;
								i=-1;
						}
				}
				// The array is sorted nearest-first, so this returns the farthest target.
				return targets[targets.Length-1];
		}

		public static float linear(float x, float x0, float x1, float y0, float y1)
		{
				// A zero-width interval would divide by zero, so the midpoint of y0 and y1 is
				// returned instead.
				if ((x1 - x0) == 0)
				{
						return (y0 + y1) / 2;
				}
				return y0 + (x - x0) * (y1 - y0) / (x1 - x0);
		}
}
