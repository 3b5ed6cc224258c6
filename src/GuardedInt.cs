/*
 * Integer wrapper that stores its value twice, plain in myInt and shifted by GuardOffset in
 * myIntEx, and treats a mismatch between the two as tampering by setting the static Hack flag. Set
 * and Get check the pair first, while Setup, Add, Sub, Mul and Div update both copies without
 * checking. The operators return plain ints after checking each GuardedInt operand, and return -1
 * with Hack set when a check fails.
 */
using UnityEngine;

public class GuardedInt : MonoBehaviour {

	private int myInt;
	private int myIntEx;
	/// <summary>
	/// Static, so a mismatch found in any instance makes Get return -1 for every instance while it
	/// stays true.
	/// </summary>
	public  static bool Hack;
	/// <summary>
	/// Changing GuardOffset while instances exist breaks their pairs, since each stored
	/// c+GuardOffset with the value current at write time.
	/// </summary>
	public  static int GuardOffset=10;

	public GuardedInt(){
		myInt=0;
		myIntEx=GuardOffset;
	}
	public GuardedInt(int c){
		myInt=c;
		myIntEx=c+GuardOffset;
	}
	public  void Set(int c){
		// Example with offset 10: myInt 5 and myIntEx 15 pass, and Set(7) stores 7 and 17; if
		// myInt alone had become 9, the write is refused and Hack is set.
		if(myInt == myIntEx-GuardOffset){
			myInt=c;
			myIntEx=c+GuardOffset;
		}else{
			GuardedInt.Hack=true;
		}
	}
	/// <summary>
	/// Overwrites both copies without checking, so it can re-pair a mismatched value but leaves
	/// Hack as it is.
	/// </summary>
	public  void Setup(int c){
		myInt=c;
		myIntEx=c+GuardOffset;
	}
	public  int Get(){
		if(!GuardedInt.Hack && myInt == myIntEx - GuardOffset)
				return myInt;
		else
		if(!GuardedInt.Hack){
				GuardedInt.Hack=true;
				return -1;
		}else
			return -1;
	}
	public  int GetNativeEx(){
		return myIntEx;
	}
	public  int GetEx(){
		return myIntEx-GuardOffset;
	}
	public  void Add(int c){
		myInt+=c;
		myIntEx+=c;
	}
	public  void Sub(int c){
		myInt-=c;
		myIntEx-=c;
	}
	public  void Mul(int c){
		myInt=myInt*c;
		// The offset is removed before multiplying and added back after: 5 times 3 with offset 10
		// gives 15 and 25, not 15 and 45.
		myIntEx=(myIntEx-GuardOffset)*c+GuardOffset;
	}
	public  void Div(int c){
		myInt=myInt/c;
		// Dividing by zero throws DivideByZeroException.
		myIntEx=(myIntEx-GuardOffset)/c+GuardOffset;
	}
	public static int operator+(GuardedInt a,GuardedInt c){
		// Each GuardedInt operand is checked by comparing Get with GetEx; on failure a message is
		// logged, Hack is set and -1 is returned.
		if ( a.Get() == a.GetEx() && c.Get() == c.GetEx()) {
			return a.Get()+c.Get();
		}
		else
		{
			Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSS="); 
			GuardedInt.Hack=true;
			return -1;
		}
	}
	public static int operator+(int a,GuardedInt c){
		if ( c.Get() == c.GetEx()) {
			return a+c.Get();
		}else
		{
			Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSS11="); 
			GuardedInt.Hack=true;
			return -1;
		}
	}
	public static int operator+(GuardedInt c,int a){
		if ( c.Get() == c.GetEx()) {
			return a+c.Get();
		}else
		{
			Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSS22="); 
			GuardedInt.Hack=true;
			return -1;
		}
	}
	public static int operator-(GuardedInt a,GuardedInt c){
		if ( a.Get() == a.GetEx() && c.Get() == c.GetEx()) {
			return a.Get()-c.Get();
		}else
		{
			Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSS33="); 
			GuardedInt.Hack=true;
			return -1;
		}
	}
	public static int operator-(int a,GuardedInt c){
		if ( c.Get() == c.GetEx()) {
			return a-c.Get();
		}else
		{
			Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSS44="); 
			GuardedInt.Hack=true;
			return -1;
		}
	}
	public static int operator-(GuardedInt c,int a){
		if ( c.Get() == c.GetEx()) {
			return c.Get()-a;
		}else
		{
			Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSS55="); 
			GuardedInt.Hack=true;
			return -1;
		}
	}
	public static int operator*(GuardedInt a,GuardedInt c){
		if ( a.Get() == a.GetEx() && c.Get() == c.GetEx()) {
			return a.Get()*c.Get();
		}else
		{
			Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSS66="); 
			GuardedInt.Hack=true;
			return -1;
		}
	}
	public static int operator*(int a,GuardedInt c){
		if ( c.Get() == c.GetEx()) {
			return a*c.Get();
		}else
		{
			Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSS77="); 
			GuardedInt.Hack=true;
			return -1;
		}
	}
	public static int operator*(GuardedInt c,int a){
		if ( c.Get() == c.GetEx()) {
			return c.Get()*a;
		}else
		{
			Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSS88="); 
			GuardedInt.Hack=true;
			return -1;
		}
	}
	public static int operator/(GuardedInt a,GuardedInt c){
		if ( a.Get() == a.GetEx() && c.Get() == c.GetEx()) {
			return a.Get()/c.Get();
		}else
		{
			Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSS99="); 
			GuardedInt.Hack=true;
			return -1;
		}
	}
	public static int operator/(int a,GuardedInt c){
		if ( c.Get() == c.GetEx()) {
			return a/c.Get();
		}else
		{
			Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSS2211="); 
			GuardedInt.Hack=true;
			return -1;
		}
	}
	public static int operator/(GuardedInt c,int a){
		if ( c.Get() == c.GetEx()) {
			return c.Get()/a;
		}else
		{
			Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSS22222="); 
			GuardedInt.Hack=true;
			return -1;
		}
	}
}
