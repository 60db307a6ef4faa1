/* Stand-in for the three Windows User32 calls that IDAOtherForm makes. Mono has no User32 and
   there is no system menu: GetSystemMenu gives a null menu, it has no items, and RemoveMenu does
   nothing. */
void *GetSystemMenu(void *hWnd, int bRevert) { return 0; }
int GetMenuItemCount(void *hMenu) { return 0; }
int RemoveMenu(void *hMenu, int nPosition, int wFlags) { return 0; }
