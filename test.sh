dotnet build src || exit 1
export HOME=`mktemp -d`
mono src/bin/Debug/net48/Offset.exe 2>$HOME/e
[ $? = 1 ] && grep "No Offset licence in $HOME/.config/OffsetPricing" $HOME/e || exit 1
echo 1 passed, 0 failed
