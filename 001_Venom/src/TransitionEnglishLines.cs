/*
 * Supplies the English dialogue text for the game's scene transitions: the tutorial opening and
 * clear, the stage one clear, eight endings, a follow-up scene shared after endings, and the hard
 * mode opening. Each scene is a jagged array in which the outer array holds successive groups of
 * lines and each inner array holds one group's lines in playing order. Line breaks within a single
 * spoken line are embedded as \n, so wrapping is fixed by the text itself rather than computed.
 * The properties are get-only with initializers, so each instance builds its arrays once when it
 * is constructed, though the array elements themselves stay writable by anyone holding a
 * reference. Endings 01 through 07 each finish with a group of three lines that begins the same
 * way and differs only in its middle line, while ending 08 has a single group.
 */
using System.Linq;
using System.Reflection.Emit;

/// <summary>
/// Implements ITransitionLines by returning one string[][] per scene, so any reader indexes first
/// by group and then by line. For example, StartTutorialLines has two groups of six and three
/// lines, so StartTutorialLines[1][2] is that scene's last line. Group counts differ by scene, from
/// one in TutorialClearLines and Ending08Lines to four in Ending07Lines. Adding, removing or
/// reordering groups or lines therefore shifts every later index in that scene.
/// </summary>
public class TransitionEnglishLines : ITransitionLines
{
    // 教程开始
    public string[][] StartTutorialLines { get; } = new string[][] {
        new string[] {
            "Yaho yaho~ ♡\nI was bored, so I came to play with you~ ♡",
            "Here — a present from me~!",
            "Look, it's \"ZAKONOAHIRU\"!\nThat super-hard one everyone's whining about.",
            "Uhm, it seems to be a\n\"high-difficulty climbing game that you need to control a toy ducky to reach the top,\" apparently.",
            "Why did I bring it?\nDuh — I wanna watch a bored loser suffer,\nof course. ♡",
            "No backing out, got it?\nYou're gonna clear it — no excuses."
        },
        new string[] {
            "C'mon, c'mon, hurry up and let's do it...\nDon't tell me you've chickened out, yeah? ♡",
            "I wonder what kind of pathetic play\nI'll get to see~? ♡\nI'll totally make fun of you, so brace yourself.♡",
            "Alright, let's start~ ♡\nI'll be watching with zero expectations~ ♡"
        }
    };

    // 教程通关
    public string[][] TutorialClearLines { get; } = new string[][] {
        new string[] {
            "Unya~ finally done~!",
            "How long did it take you to learn the controls, huh?\nYou were so slow I almost fell asleep.",
            "...Well, I guess I should praise you for actually clearing it?\nDon't want you quitting from a broken spirit or anything.",
            "But don't get cocky!\nThe tutorial was child's play — real deal starts now. ♡",
            "It's only gonna get harder from here,\nso don't show me anything embarrassing... got it? ♡",
            "Come on, do your best~♡ Do your best~♡"
        }
    };

    // 第一关通关
    public string[][] Stage1ClearLines { get; } = new string[][] {
        new string[] {
            "Yesss!!! See? You can do it when you try! ♡♡♡",
            "Told you I believed you'd push through with\nthat stubborn streak of yours. ♡"
        },
        new string[] {
            "Whoa... you finally cleared Stage 1~? ♡\nWay too slow, though — you really think you can beat the whole thing like this? ♡",
            "...Hey, did you even hear me earlier?\nThat whole cheering-thing — or whatever it was... no way, right?",
            "Huh? I was just getting a little shouty, okay?!\nThis isn't about cheering or anything!",
            "Alright, anyway, I am cheering you on...\nI mean it.",
            "Ugh, you're annoying!\nAnyway, why don't you just play already?\nI'll be right here watching you, so go on!"
        }
    };

    // 快速结局1
    public string[][] Ending01Lines { get; } = new string[][] {
        new string[] {
            "Come on, look into my eyes. Mmm, what a good look!\nThose anxious eyes makes me excited~♡",
            "Bingo! You got it exactly right♡\nI was actually hiding my wings and tail♡\nSo, you understand my mission now, don't you~?♡",
            "Thump♡ Now, now, don't struggle anymore♡\nA mere human can't possibly win against me♡",
            "Hmph♡\nThat face, you've accepted your fate, haven't you♡\nI like obedient kids~♡",
            "So, where do you want to be \"eaten\" from...?♡\nI'll grant your wish~♡",
            "Hehe, I can hear your thoughts loud and clear~♡\nYou, you big♡ per♡vert~",
            "Huh!? The time is up now? Why?!\nDawn's still a long way off...!",
            "Alright, just reserve it to the next time♡\nLook forward to it♡♡♡"
        },
        new string[] {
            "Oh, you finally woke up~\nFainting in a sudden after clearing the game,\nthat's hilarious~",
            "Huh? I'm a succubus?\nWhat are you talking about???\nDid you go crazy from playing too much?",
            "Come on, the ending's starting,\nso snap out of it already~!"
        }
    };

    // 快速结局2
    public string[][] Ending02Lines { get; } = new string[][] {
        new string[] {
            "Hey, are you okay? You cleared it,\nbut you still got such a dumb look on your face~",
            "You look completely shattered, huh~?\nMaybe I've gone a bit too far....? At your limit already?",
            "As for me, I've been at my limit for so long.\nI can't hold back anymore~♡",
            "Come on, look into my eyes~♡... Eh?\nWait, why are you coming closer?\nMy hypnosis isn't working at all!?"
        },
        new string[] {
            "Eh... Wh-why am I on the bottom!?\nAre you really human!? St-stop it...!",
            "W-wait!\nD-don't look at me like that!\nIt was just a joke, l-look, right?♡",
            "...Are you really angry...?\n...No, please don't hate me...!",
            "I don't want this kind of punishment anymore...!\nFrom next time, I'll definitely...\ndefinitely be a good girl...!"
        },
        new string[] {
            "Oh, you finally woke up~\nFainting in a sudden after clearing the game,\nthat's hilarious~",
            "Huh? I'm a succubus?\nWhat are you talking about???\nDid you go crazy from playing too much?",
            "Come on, the ending's starting,\nso snap out of it already~!"
        }
    };

    // 快速结局3
    public string[][] Ending03Lines { get; } = new string[][] {
        new string[] {
            "Big bro, wake up!!",
            "Ugh, it's because you play games until so late!\nAnyway, how about washing face firstly?\nI'll serve you some miso soup later.",
            "...Huh? What kind of reaction is that?\nIs it really that surprising?\nWell~ since there are no morning\nextracurriculars today.",
            "Consider this a whimsical little thank-you\nfor always taking care of me, okay?",
            "That's such an exaggeration!\nYou're getting so excited\nthat I'm actually feeling a bit embarrassed~",
            "H-Hey, come on, eat up already!\nYou'll be late for work, won't you?",
            "So, how is it? My special homemade miso soup,\nit's delicious, isn't it?\nHehe~ Since it's been so chilly lately,\nI thought a nice warm meal would really hit the spot.",
            "Ingredients? Duh, the ones you like.\nTofu, kelp, and potatoes, right?!",
            "Oh, lucky you!\nThere's only one of these octopus sausages.",
            "...Huh, you're giving it to me? Well, then,\nI won't hold back! Mmm, so yummy♡",
            "Hey, don't laugh at me! See?\nYou still treat me like your little sister, don't you?",
            "W-Well, but...\nI don't actually mind\nbeing treated like a little sister~♡"
        },
        new string[] {
            "Oh, you finally woke up~\nFainting in a sudden after clearing the game,\nthat's hilarious~",
            "Huh? I'm a high school girl?\nWhat are you talking about???\nDid you go crazy from playing too much?",
            "Come on, the ending's starting,\nso snap out of it already~!"
        }
    };

    // 快速结局4
    public string[][] Ending04Lines { get; } = new string[][] {
        new string[] {
            "Heeey,You! Over here, over here!\nAhaha, you're so adorable,\nwith such a flustered and shifty eye♡",
            "By the way, dude, your swimsuit is so lame.\nIt's totally obvious you just bought it on a whim~♡\nBut you know, I actually kinda like that about you~♡",
            "Casually speaking,\nis this swimsuit suitable for me, huh?\nYou're taking way too long to compliment me♡\nYou really are inexperienced at this, aren't you♡\nDon't just sneak glances, you can stare openly,\ngo ahead♡",
            "Or perhaps♡ you don't even have that much guts?\nThen, how about we take a picture?\nYou can gaze at it to your heart's content later,\ncan't you~？",
            "Peace sign! ☆ Wait, do I look good in the picture?",
            "...Hm? Why are you so quiet?\nIs there something on my face?",
            "...Staring at me like that?\nDon't you think it's far from something fair,\ndude?",
            "Alright, where to go next?\n...If you're with me,\nyou'll probably relax a little, right?"
        },
        new string[] {
            "Oh, you finally woke up~\nFainting in a sudden after clearing the game,\nthat's hilarious~",
            "Huh? I'm a university student?\nWhat are you talking about???\nDid you go crazy from playing too much?",
            "Come on, the ending's starting,\nso snap out of it already~!"
        }
    };

    // 快速结局5
    public string[][] Ending05Lines { get; } = new string[][] {
        new string[] {
            "Mmmph, what the...? Why are you in my bed...?\nJust because the power's out and the heating's dead...\nI mean, it's n-not like you have to move away,\nun-understand?",
            "We're childhood friends, after all,\nso it's not like I'm paying any special attention to you,\ndon't be flattered?!",
            "W-Wait, you're too close!\nI never said you could hug me!",
            "Mmm, it's a bit cold.\nI'm going to allow you to get a little closer.\nBut, if you touch any weird spots,\nyou'll be regret for that.!",
            "Your body temperature is surprisingly high, huh.\nOr are you just getting flustered because of me~?♡"
        },
        new string[] {
            "I forgot to take off my glasses.\nYeah, that's right, I wear contacts when I stream.",
            "Why, you ask? Come on, it's so dorky, right?\nIt totally doesn't suit my vibe, does it?",
            "Today, I'm only like this\nbecause I'm just relaxed in front of you, that's all.\nYou wouldn't see me like this\nno matter how many donations you showered me,\nso be grateful, and appreciate my mercy~♡",
            "...You're going to sleep now, after all that?!\nYou idiot! ...Good night~♡"
        },
        new string[] {
            "Oh, you finally woke up~\nFainting in a sudden after clearing the game,\nthat's hilarious~",
            "Huh? You felt like I was your childhood friend?\nWhat are you talking about???\nDid you go crazy from playing too much?",
            "Come on, the ending's starting,\nso snap out of it already~!"
        }
    };

    // 快速结局6
    public string[][] Ending06Lines { get; } = new string[][] {
        new string[] {
            "Heeey, sleepyhead!\nYou're really too carefree, aren't you!\nSuch peaceful breathing.\nMaybe I should draw on your face♡",
            "Oh, finally, you're awake.\nWhat kind of dream were you having?\nGrinning like that, it's so creepy",
            "Kyahaha, your sleepy face is hilarious!\nMaybe I should spread it\naround the class chatting group♡",
            "Oh no, we're busted! Your textbook?\nYou didn't bring it, did you?",
            "Yes, Sir!\nOther works by Dazai Osamu include \"No longer Human\"!",
            "...What are you grinning about?\nIs it really that surprising? That I read books?\nSeriously,\nI just helped you out, and that's your attitude?\nIt's really annoying!",
            "As a thank-you, treat me to juice after school, okay~♡\nYou Mister-idiot-loser♡♡♡"
        },
        new string[] {
            "Oh, you finally woke up~\nFainting in a sudden after clearing the game,\nthat's hilarious~",
            "Huh? I was in class with you?\nWhat are you talking about???\nDid you go crazy from playing too much?",
            "Come on, the ending's starting,\nso snap out of it already~!"
        }
    };

    // 快速结局7
    public string[][] Ending07Lines { get; } = new string[][] {
        new string[] {
            "...So what do you want? You filthy demon?",
            "I hate to ruin your little celebration for capturing me,\nbut I have no intention of saying a word.\nWhat a waste of time,\nand there is no applause for your meaningless hardworking~",
            "Torture? Useless, useless!\nI don't have such cheap pride\nthat could be broken by scum like you.\nWhy don't you just kill me?",
            "...Huh, what's that?"
        },
        new string[] {
            "Huh...? Wait a sec, is that... omurice?",
            "W-Why are you starting\nto eat something like that now?!\nHey, I'm talking to you, don't ignore me!",
            "Hold on! The egg looks so fluffy... and the ketchup...\nngh, it's even a perfect heart shape...",
            "...N-No! It's not like I'm hungry!\nIt's just... the smell is so..."
        },
        new string[] {
            "Ugh, s-stop it! That runny egg...\nit's too much! This really is torture!",
            "...J-Just a tiny bit... really,\njust one bite... please...!\nUgh, what is this...? Gosh, I'm going to give up to it...!"
        },
        new string[] {
            "Oh, you finally woke up~\nFainting in a sudden after clearing the game,\nthat's hilarious~",
            "Huh? I got reincarnated into another world with you?\nWhat are you talking about???\nDid you go crazy from playing too much?",
            "Come on, the ending's starting,\nso snap out of it already~!"
        }
    };

    // 快速结局8
    public string[][] Ending08Lines { get; } = new string[][]
    {
        new string[] {
            "N-No way...? Did you really clear it...!?\nThe unprecedented Hard Mode?!",
            "W-W-Wait a minute! The promise about\n'I'll grant you anything you want'?!\nA-Ahaha, can't we just pretend it was a joke...?",
            "W-What's that thing in your hand?\nNo no no,\nthere's no way I'm wearing something so revealing!",
            "Ugh, the promise...?\nUgh... fine... I'll wear it...\nI'll wear it, is that enough already...!",
            "D-Don't stare at me!!\nUgh, this is so embarrassing...\nWhat are you grinning about?!",
            "...O-Okay, I get it...\nIt was my fault... for teasing you so much...\nand saying \"you won't be able to clear it\"... I'm sorry.",
            "Ugh, a-are you satisfied with this...?\nD-Don't stare so much!!\nIs it really that fun to watch...? P-Pervert...",
            "But... I'm not even a little bit frustrated...\nI wonder why..."
        }
    };

    // 快速结局-后
    public string[][] LaterEndingLines { get; } = new string[][]
    {
        new string[] {
            "Today's game?\nHmph, not so bad. At least it helped me kill some time~",
            "Huh? You're treating? Well, obviously!\nIf it wasn't for my teasing, you absolutely wouldn't have cleared it!"
        },
        new string[] {
            "And add eel and salmon roe... Oh,\nand I need dessert too! That's, like, super important!",
            "...Alright, but still.\nFor actually seeing it through to the very end,\nI'll give you just a little bit of praise ♡ Just a tiny, tiny bit, though!",
            "Hurry up and eat! The next sushi is already coming around, you know.\nI really hate it when people are slow to make up their minds.\n...Oh, but if you eat more than me, I'm not going to forgive you, got it?!"
        }
    };

    // 困难模式开始
    public string[][] StartHardLines { get; } = new string[][]
    {
        new string[] {
            "Yahho yahho~♡\nI've come to play with you again♡",
            "This? It's a souvenir♡♡♡\nIt's the Hard Mode of \"ZAKO NO AHIRU\"~♡",
            "The last one you'd cleared was nothing but a tutorial♡\nI'll get bored If you get satisfied with just that much~!"
        },
        new string[] {
            "But, a noob like\nyou absolutely won't be able to clear it, indeed♡",
            "If, by some miracle, you manage to reach the top♡\nI'll grant you one wish, just anything you want~♡♡♡",
            "So? Isn't that an incredibly attractive offer?\nCome on, hurry up and start~♡",
            "I'm looking forward to seeing\nyour face all twisted in frustration~♡"
        }
    };
}
