/* Stand-in for SCommUsr52.dll: the functions it exports, over the simulated PCD kept by SCommDll52.dll. */
#include "pcd.h"
