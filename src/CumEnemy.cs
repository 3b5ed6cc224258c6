/*
 * On its first contact with an object tagged MC, rolls 0–100 to choose how many enemies to spawn
 * and from which pool, then ignores contacts until ReNew runs 10 seconds later. The static
 * _FirstPack is shared by all instances, so only the first pack after the class loads is forced to
 * the DanThuong branch with health 1.
 */
using UnityEngine;

public class CumEnemy : MonoBehaviour {
	int _number;
	bool _First;
	static bool _FirstPack=true;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter2D(Collider2D other) {
		if(!_First && other.transform.tag.CompareTo("MC")==0){
			_First=true;
				// 85–100 gives 4 spawns, 70–84 gives 3, 55–69 gives 2, and anything lower gives 1.
				int roll=Random.Range(0,101);
			if(roll>=85){
				_number=4;
			}
			else if(roll>=70){
				_number=3;
			}else if(roll>=55){
				_number=2;
			}
			else{
				_number=1;
			}

			for(int i=0;i<_number;i++){
				if(roll>=40 || _FirstPack){
				int enemyRoll=Random.Range(0,101);
					// Spawns a DanThuong with health 1 unless enemyRoll is below 20, the first pack has
					// passed and GetCountMC exceeds 5.
					if(_FirstPack || PoolMC.current.GetCountMC()<=5 || enemyRoll>=20){
						GameObject _new=PoolEnemyTay.current.GetPoolObjectDanThuong();
						_new.transform.position=transform.GetChild(i).position;
						_new.SetActive(true);
						_new.GetComponent<DanThuong>().SetHealthy(1);
					}else{
						GameObject _new=PoolEnemyTay.current.GetPoolObject();
						_new.transform.position=transform.GetChild(i).position;
						_new.SetActive(true);
					}
				}
					else
				if(roll>=25){
					GameObject _new=PoolPlayer.current.GetPoolObject(2);
					_new.transform.position=transform.GetChild(4).transform.position;
					_new.SetActive(true);
					_new.GetComponent<DanThuong>().SetHealthy(4);
				}
				else if(roll>=15){
					GameObject _new=PoolPlayer.current.GetPoolObject(3);
					_new.transform.position=transform.GetChild(4).transform.position;
					_new.SetActive(true);
					_new.GetComponent<DanThuong>().SetHealthy(8);
				}
				else if(roll>=5){
					GameObject _new=PoolPlayer.current.GetPoolObject(4);
					_new.transform.position=transform.GetChild(4).transform.position;
					_new.SetActive(true);
					_new.GetComponent<DanThuong>().SetHealthy(12);
				}
				else{
					GameObject _new=PoolPlayer.current.GetPoolObject(5);
					_new.transform.position=transform.GetChild(4).transform.position;
					_new.SetActive(true);
					_new.GetComponent<DanThuong>().SetHealthy(16);
				}
			}
			_FirstPack=false;
			Invoke("ReNew",10);
		}
	}
	public void ReNew(){
		_First=false;
	}
}
